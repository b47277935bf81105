/*
 * Builds a graph of nodes and edges from the parts in _partsList: each part becomes one or more
 * PLine edges whose ends are PDot nodes in _pdots, and each node lists the IDs of the edges
 * touching it. Parts are taken one at a time and tested against every edge accepted so far in the
 * local list pdefined. At each meeting point both sides are cut at one shared node, and nodes
 * found at the same place are merged. Lines shorter than shortLimits go to ShortLineList instead.
 * Finally the edge list passes through EditShort into _plines, RemovePDotLine runs, and _pdots is
 * copied into _pdotsSave.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Belvotra.PackMage.BaseForDraw
{
    public partial class PickFaceClass
    {
        /// <summary>
        /// Rebuilds the graph from scratch on each call. Node and edge IDs come from two local
        /// counters that start at 0, so an ID has meaning only within the results of one run.
        /// </summary>
        private void BefroePick4Web0()
        {
            // Outputs of a previous run are emptied before numbering restarts at 0. New nodes go
            // into _pdots with Dictionary.Add, which throws on a key that is already there, so old
            // entries must be gone first.
            this._plines.Clear();
            this._pdots.Clear();
            // _pdotsSave is emptied here and replaced by a fresh copy of _pdots at the very end of
            // the method.
            this._pdotsSave.Clear();
            this._linesGot.Clear();
            // ShortLineList is refilled below with line parts that are too short to become edges.
            this.ShortLineList.Clear();

            // _res and _resID are emptied here; nothing in this method adds to them.
            _res.Clear();
            _resID.Clear();
            // Sample count passed to SLDrawExp.GetPolyFromArc whenever an arc piece is cut. Only
            // poly[1] and poly[poly.Length - 2] of each result are kept, as the neighbour points
            // at the two ends of a new arc half.
            int searchPointsNumber = 32;//拆分时相切件弧度向直线拆分时根据圆心和半径求出来的点的个数
            // A line part whose UiMath.GetLong value is below this limit is not made into an edge.
            // For example, a GetLong result of 0.5 sends the line to ShortLineList, while 1.0
            // keeps it.
            float shortLimits = 1.0f;

            // pdefined is the growing list of accepted edges from all parts handled so far. Each
            // new part is cut against it, and the part's own pieces are appended to it only after
            // that part is done.
            List<PLine> pdefined = new List<PLine>();
            // Next free edge ID and node ID. Each new PLine or PDot takes the current value and
            // bumps it, so no ID is reused in a run. Some taken node IDs never reach _pdots; a
            // closed arc, for example, takes an ID for its second node and then uses the first
            // node for both ends.
            int lineIDIndex = 0;
            int pointIDIndex = 0;
            // Tolerance for StaticClasses.Equals2 and for the CatchLine and CatchSLArc tests. Two
            // positions that pass Equals2 at 0.05 end up as one node.
            float compareLimits = 0.05f;
            // linesGot holds the pieces of the one earlier edge, pdefined[index], being tested
            // against the current part. It starts as that edge alone, grows as the edge is cut,
            // and then replaces the edge in pdefined.
            List<PLine> linesGot = new List<PLine>();
            // tempLines holds the pieces of the current part. It is reset for every part and
            // appended to pdefined once the part has met every earlier edge.
            List<PLine> tempLines = new List<PLine>();

            // Called once, before any part is read.
            RemoveZero();

            //筛选要把元素分割成的折线段
            foreach (var item in _partsList)
            {
                // cid is the part's key. It is stored as OldID on every edge cut from this part,
                // and later code uses OldID to get back to the part's kind, Ctp, R and IsLagArc.
                var cid = item.Key;
                // Pieces of the previous part were already moved to pdefined at the end of the
                // last iteration.
                tempLines.Clear();
                // Each case builds the part's own nodes and edges, then cuts them against
                // pdefined. The continue statements that skip a whole part all run before anything
                // is added to _pdots, so such a part leaves nothing behind but taken IDs. A part
                // of any other kind adds nothing.
                switch (this._partsList[cid].PartsKind)
                {
                    // A line part becomes one straight edge between two new nodes, and is then cut
                    // against every earlier edge.
                    case Kind.line:
                        #region line
                        // A line whose Stp equals its Edp is dropped before any ID is taken.
                        if (this._partsList[cid].Stp == this._partsList[cid].Edp)
                        {
                            continue;
                        }
                        // The length test runs before any node is made, so a short line takes no
                        // IDs.
                        float linelong = (float)UiMath.GetLong(_partsList[cid].Stp, _partsList[cid].Edp);
                        if (linelong < shortLimits)
                        {
                            // A short line is set aside whole; it is not tested against other
                            // edges here.
                            this.ShortLineList.Add(this._partsList[cid]);
                            continue;
                        }
                        //把直线转换为其它类型线
                        PDot linedot1 = new PDot()
                        {
                            ID = pointIDIndex++,
                            Pt = _partsList[cid].Stp,
                            Lines = new List<int>()
                        };

                        // Each end of the line gets its own node, even if an earlier part already
                        // has a node at the same place; such nodes are merged below when a
                        // crossing is found there.
                        PDot linedot2 = new PDot()
                        {
                            ID = pointIDIndex++,
                            Pt = _partsList[cid].Edp,
                            Lines = new List<int>()
                        };

                        // A straight edge keeps no Points. The point next along from each end is
                        // simply the other end: StpNext is the part's Edp and EdpNext its Stp.
                        PLine tmpLine = new PLine()
                        {
                            ID = lineIDIndex++,
                            OldID = cid,
                            Stp = linedot1.ID,
                            Edp = linedot2.ID,
                            StpNext = _partsList[cid].Edp,
                            EdpNext = _partsList[cid].Stp,
                        };
                        // Both nodes list the edge, so the graph can be walked from either end.
                        linedot1.Lines.Add(tmpLine.ID);
                        linedot2.Lines.Add(tmpLine.ID);
                        tempLines.Add(tmpLine);
                        // The nodes are stored before the intersection loop, because that loop
                        // looks up this part's nodes in _pdots by ID.
                        this._pdots.Add(linedot1.ID, linedot1);
                        this._pdots.Add(linedot2.ID, linedot2);

                        // Earlier edges are walked from last to first. A cut edge's pieces are
                        // inserted right after it and the edge is then removed, so lower indices
                        // still hold untested edges and the new pieces are not tested against this
                        // part again. Example: [E0, E1, E2] with E2 cut into A and B becomes [E0,
                        // E1, A, B], and the next step tests E1.
                        for (int index = pdefined.Count - 1; index >= 0; index--)
                        {
                            // linesGot restarts with the single edge under test. Pieces cut from
                            // it for one crossing are searched again for the next crossing.
                            linesGot.Clear();
                            linesGot.Add(pdefined[index]);
                            // The kind of the part the earlier edge came from picks the
                            // intersection routine; pieces keep their part's kind through OldID.
                            switch (this._partsList[pdefined[index].OldID].PartsKind)
                            {
                                // The earlier edge is a polyline piece with its own Points.
                                case Kind.polyline:
                                    #region 直线与polyline相交
                                    // Crossings of the whole current line, from its part's Stp and
                                    // Edp, with the polyline piece's Points at tolerance 0.0001.
                                    var intersections = UiMath.LineIntersectPolyLinePoint(_partsList[cid].Stp, _partsList[cid].Edp, pdefined[index].Points, 0.0001f);
                                    if (intersections == null)
                                    {
                                        // Breaking here also skips the replacement step at the end
                                        // of the case, so pdefined[index] stays as it was.
                                        break;
                                    }

                                    // Each crossing first gets a node on the earlier edge (pid),
                                    // and that node is then used to cut or join the current part's
                                    // pieces.
                                    for (int intersectioncid = 0; intersectioncid < intersections.Length; intersectioncid++)
                                    {
                                        // pid is the node for this crossing on the earlier edge;
                                        // -1 means none of its pieces held the point.
                                        int pid = -1;
                                        // Backward over the pieces of the earlier edge. There is
                                        // no break after a match, so every piece is visited and
                                        // the last one that matches or is cut sets pid. A piece
                                        // that neither matches nor holds the point still takes a
                                        // node ID and records its OldID in _linesBreak, and is
                                        // otherwise left alone.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // A crossing that matches a piece end reuses that
                                            // end's node, so no second node is made at the same
                                            // place.
                                            if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                                pid = linesGot[lineNO].Stp;
                                            else
                                                if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                                    pid = linesGot[lineNO].Edp;
                                                else
                                                {
                                                    //打断
                                                    if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                        this._linesBreak.Add(linesGot[lineNO].OldID);

                                                    // Node for a possible cut. It is stored in _pdots
                                                    // only if one of the segments below holds the point.
                                                    PDot dot = new PDot()
                                                    {
                                                        ID = pointIDIndex++,
                                                        Pt = intersections[intersectioncid],
                                                        Lines = new List<int>(),
                                                    };

                                                    // Walk the piece's segments; ip is the index of each
                                                    // segment's later vertex, counting from 1.
                                                    for (int ip = 1; ip < linesGot[lineNO].Points.Length; ip++)
                                                    {
                                                        // Vertex case: the point matches an inner vertex
                                                        // (not the last, and ip never reaches the first,
                                                        // since both are piece ends). The piece is cut at
                                                        // that vertex and both halves share it. Example: 5
                                                        // points with a match at ip = 2 give halves
                                                        // Points[0..2] and Points[2..4].
                                                        if (ip < linesGot[lineNO].Points.Length - 1 && StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip], compareLimits))
                                                        {
                                                            List<PointF> newLine1 = new List<PointF>();
                                                            List<PointF> newLine2 = new List<PointF>();
                                                            // With <= and >= the vertex at ip goes into both
                                                            // halves.
                                                            for (int ipp = 0; ipp < linesGot[lineNO].Points.Length; ipp++)
                                                            {
                                                                if (ipp <= ip)
                                                                    newLine1.Add(linesGot[lineNO].Points[ipp]);
                                                                if (ipp >= ip)
                                                                    newLine2.Add(linesGot[lineNO].Points[ipp]);
                                                            }

                                                            // The first half keeps the old Stp node and its
                                                            // StpNext. At the new node, the point next along is
                                                            // Points[ip - 1], the vertex before the cut.
                                                            PLine line1 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = linesGot[lineNO].Stp,
                                                                Edp = dot.ID,
                                                                StpNext = linesGot[lineNO].StpNext,
                                                                EdpNext = linesGot[lineNO].Points[ip - 1],
                                                                Points = newLine1.ToArray()
                                                            };

                                                            // The second half starts at the new node with
                                                            // Points[ip + 1], the vertex after the cut, and
                                                            // keeps the old Edp node and its EdpNext.
                                                            PLine line2 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = dot.ID,
                                                                Edp = linesGot[lineNO].Edp,
                                                                StpNext = linesGot[lineNO].Points[ip + 1],
                                                                EdpNext = linesGot[lineNO].EdpNext,
                                                                Points = newLine2.ToArray()
                                                            };

                                                            // The old end nodes swap the old piece's ID for the
                                                            // half that now touches them; otherwise they would
                                                            // still list an edge that no longer exists.
                                                            PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line1.ID);
                                                            // The changed node is stored back under its ID.
                                                            this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                            // Same swap at the other end, which now belongs to
                                                            // the second half.
                                                            tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line2.ID);
                                                            this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                            // The new node gets both halves; the Contains checks
                                                            // keep its list free of repeats.
                                                            if (!dot.Lines.Contains(line1.ID))
                                                                dot.Lines.Add(line1.ID);
                                                            if (!dot.Lines.Contains(line2.ID))
                                                                dot.Lines.Add(line2.ID);

                                                            // The halves replace the piece where it stood:
                                                            // insert after lineNO, then remove lineNO. Entries
                                                            // below lineNO, which the backward loop has yet to
                                                            // visit, keep their places. Example: [P0, P1] with
                                                            // P1 cut becomes [P0, A, B].
                                                            linesGot.Insert(lineNO + 1, line1);
                                                            linesGot.Insert(lineNO + 2, line2);
                                                            linesGot.RemoveAt(lineNO);

                                                            // The node ID was only just taken; either path
                                                            // stores the node with both halves listed.
                                                            if (!this._pdots.ContainsKey(dot.ID))
                                                                this._pdots.Add(dot.ID, dot);
                                                            else
                                                                this._pdots[dot.ID] = dot;

                                                            // The new node becomes this crossing's node on the
                                                            // earlier edge. The break ends only the segment
                                                            // walk.
                                                            pid = dot.ID;
                                                            break;
                                                        }

                                                        // Segment case: the point lies on the segment from
                                                        // Points[ip - 1] to Points[ip], as judged by
                                                        // CatchLine.
                                                        if (MouseControls.CatchLine(linesGot[lineNO].Points[ip - 1], linesGot[lineNO].Points[ip], dot.Pt, compareLimits))
                                                        {
                                                            // A point that matches either vertex of this segment
                                                            // is handled by the vertex case or lies at a piece
                                                            // end, so the walk moves to the next segment.
                                                            if (StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip - 1], compareLimits)
                                                                || StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip], compareLimits))
                                                                continue;

                                                            // The cut point is added to both halves: newLine1
                                                            // gets Points[0..ip-1] and then the point, newLine2
                                                            // gets the point and then Points[ip..]. Example: 4
                                                            // points with the point X between Points[1] and
                                                            // Points[2] (ip = 2) give [P0, P1, X] and [X, P2,
                                                            // P3].
                                                            List<PointF> newLine1 = new List<PointF>();
                                                            List<PointF> newLine2 = new List<PointF>();
                                                            newLine2.Add(dot.Pt);

                                                            for (int ipp = 0; ipp < linesGot[lineNO].Points.Length; ipp++)
                                                            {
                                                                if (ipp < ip)
                                                                    newLine1.Add(linesGot[lineNO].Points[ipp]);
                                                                if (ipp >= ip)
                                                                    newLine2.Add(linesGot[lineNO].Points[ipp]);
                                                            }
                                                            // The cut point closes the first half after the loop
                                                            // has copied the vertices before it.
                                                            newLine1.Add(dot.Pt);

                                                            // EdpNext of the first half is Points[ip - 1], the
                                                            // last vertex before the cut.
                                                            PLine line1 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = linesGot[lineNO].Stp,
                                                                Edp = dot.ID,
                                                                StpNext = linesGot[lineNO].StpNext,
                                                                EdpNext = linesGot[lineNO].Points[ip - 1],
                                                                Points = newLine1.ToArray()
                                                            };

                                                            // StpNext of the second half is Points[ip], the
                                                            // first vertex after the cut; the vertex case above
                                                            // uses Points[ip + 1] instead, because there the cut
                                                            // vertex itself is Points[ip].
                                                            PLine line2 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = dot.ID,
                                                                Edp = linesGot[lineNO].Edp,
                                                                StpNext = linesGot[lineNO].Points[ip],
                                                                EdpNext = linesGot[lineNO].EdpNext,
                                                                Points = newLine2.ToArray()
                                                            };

                                                            // End nodes swap the old piece's ID for the half
                                                            // that touches them, as in the vertex case.
                                                            PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line1.ID);
                                                            this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                            tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line2.ID);
                                                            this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                            // Both halves meet at the new node.
                                                            if (!dot.Lines.Contains(line1.ID))
                                                                dot.Lines.Add(line1.ID);
                                                            if (!dot.Lines.Contains(line2.ID))
                                                                dot.Lines.Add(line2.ID);

                                                            // Replace the piece in linesGot with its two halves,
                                                            // keeping the lower entries in place for the
                                                            // backward loop.
                                                            linesGot.Insert(lineNO + 1, line1);
                                                            linesGot.Insert(lineNO + 2, line2);
                                                            linesGot.RemoveAt(lineNO);

                                                            // Store the new node with its two edge IDs.
                                                            if (!this._pdots.ContainsKey(dot.ID))
                                                                this._pdots.Add(dot.ID, dot);
                                                            else
                                                                this._pdots[dot.ID] = dot;

                                                            // pid now names the node placed inside the segment.
                                                            pid = dot.ID;
                                                            break;
                                                        }
                                                    }
                                                }
                                        }

                                        // No piece of the earlier edge gave a node for this point,
                                        // so the current part is not cut here.
                                        if (pid == -1)
                                            continue;

                                        // The same node is now placed on the current part's
                                        // pieces, backward over tempLines. The first piece that
                                        // matches or holds the point is handled, and the scan
                                        // stops.
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // The point matches the Stp node of a current piece,
                                            // so that node and pid are the same place and are
                                            // joined.
                                            if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                if (!this._pdots.ContainsKey(tempLines[id].Stp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Stp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Stp != pid)
                                                {
                                                    // Merge oldpid into pid. pid takes over every edge
                                                    // ID oldpid lists, without repeats; every reference
                                                    // to oldpid in tempLines, pdefined and linesGot is
                                                    // renamed; then oldpid is removed from _pdots.
                                                    // Example: node 3 with edges {5} and pid 9 with {7,
                                                    // 8} end as node 9 with {7, 8, 5}.
                                                    int oldpid = tempLines[id].Stp;
                                                    // Lines.Add works on the list held by the stored
                                                    // node, so no write-back is needed for these
                                                    // additions.
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    // All three lists are renamed because one node can
                                                    // be an end of current pieces, earlier edges and
                                                    // pieces of the edge under test at once. A missed
                                                    // rename would leave an ID with no node behind it.
                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // pdefined still holds pdefined[index] itself at
                                                    // this point, so the edge under test is renamed too
                                                    // before linesGot replaces it.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // linesGot is renamed so that the pieces about to be
                                                    // inserted into pdefined carry pid.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // oldpid is removed only after every reference has
                                                    // been moved to pid.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                // One piece is handled per crossing; this break ends
                                                // the tempLines scan.
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node that is folded into pid.
                                                    int oldpid = tempLines[id].Edp;
                                                    // pid gains oldpid's edges, so edges that ended at
                                                    // oldpid stay reachable from the merged node.
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    // Any current piece that starts or ends at oldpid
                                                    // now uses pid.
                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Earlier edges that share oldpid are renamed as
                                                    // well.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // Pieces of the edge under test are renamed before
                                                    // they go into pdefined.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // The old node goes only after all references are
                                                    // gone.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                // The Edp join ends the scan for this crossing.
                                                break;
                                            }

                                            // The point lies inside a current line piece. Line
                                            // pieces keep no Points, so the segment is taken from
                                            // the positions of their two nodes.
                                            if (MouseControls.CatchLine(_pdots[tempLines[id].Stp].Pt, _pdots[tempLines[id].Edp].Pt, intersections[intersectioncid], compareLimits))
                                            {
                                                // The current part's key is recorded because one of
                                                // its pieces is cut.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                PDot dot1, dot;
                                                // dot1 is the node already placed on the earlier
                                                // edge, so both parts share it.
                                                dot1 = this._pdots[pid];

                                                // Both halves are straight, so each end's neighbour
                                                // point is the far end of the half: tmpline1 runs
                                                // from the old Stp node to pid, and tmpline2 from
                                                // pid to the old Edp node.
                                                PLine tmpline1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = tempLines[id].Stp,
                                                    Edp = dot1.ID,
                                                    StpNext = dot1.Pt,
                                                    EdpNext = this._pdots[tempLines[id].Stp].Pt
                                                };

                                                // tmpline2 takes the old Edp node and its position
                                                // as the neighbour of the pid end.
                                                PLine tmpline2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = dot1.ID,
                                                    Edp = tempLines[id].Edp,
                                                    StpNext = this._pdots[tempLines[id].Edp].Pt,
                                                    EdpNext = dot1.Pt
                                                };

                                                // The end nodes of the current piece swap its ID for
                                                // the half that touches them.
                                                dot = this._pdots[tempLines[id].Stp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline1.ID);
                                                this._pdots[tempLines[id].Stp] = dot;

                                                // At the Edp end, the second half takes the old
                                                // piece's place.
                                                dot = this._pdots[tempLines[id].Edp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline2.ID);
                                                this._pdots[tempLines[id].Edp] = dot;

                                                // pid now lists the halves of both parts; a crossing
                                                // inside both edges leaves it with four edges.
                                                dot1.Lines.Add(tmpline1.ID);
                                                dot1.Lines.Add(tmpline2.ID);

                                                // The halves replace the piece in tempLines without
                                                // moving the lower entries.
                                                tempLines.Insert(id + 1, tmpline1);
                                                tempLines.Insert(id + 2, tmpline2);
                                                tempLines.RemoveAt(id);

                                                // dot1 was changed after being read, so it is stored
                                                // again under pid.
                                                this._pdots[pid] = dot1;

                                                //每次分割一个元素，也只会使一个元素再分割的几率
                                                break;
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Pieces were inserted after index, so the original edge is
                                    // still at index, and removing it leaves the pieces in its
                                    // place in order. If nothing was cut, linesGot holds just the
                                    // edge, possibly with renamed nodes, and this swaps in that
                                    // copy.
                                    pdefined.RemoveAt(index);

                                    break;
                                #endregion
                                // The earlier edge is a straight line piece.
                                case Kind.line:
                                    #region 直线与直线相交
                                    // The earlier edge is read at its current node positions,
                                    // since merges may have moved its ends to shared nodes; the
                                    // current line uses its part's Stp and Edp.
                                    var inters = new PointF[] { UiMath.LineIntersectPoint(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[cid].Stp, _partsList[cid].Edp) };

                                    // Difference of the two UiMath.LineK values, used to spot
                                    // near-parallel lines. Example: results of 1.02 and 1.00 give
                                    // 0.02, inside ±0.05, so the overlap routine is used instead.
                                    float k1k2 = UiMath.LineK(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt) - UiMath.LineK(_partsList[cid].Stp, _partsList[cid].Edp);
                                    // PointF.IsEmpty is true when both X and Y are 0, and that
                                    // value is read here as no crossing point.
                                    if (inters[0].IsEmpty || ((k1k2 < compareLimits) && (k1k2 > -compareLimits)))
                                    {
                                        // For near-parallel lines, UiMath.LineCollinearPoint gives
                                        // the shared points of the two segments, possibly several.
                                        inters = UiMath.LineCollinearPoint(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[cid].Stp, _partsList[cid].Edp, compareLimits);
                                        //如果直线都位于直线上，就认为两条直线不相交
                                    }
                                    // No points: the earlier edge stays unchanged, because the
                                    // replacement step is skipped.
                                    if (inters.Length < 1)
                                    {
                                        break;
                                    }

                                    // Only the first point is tested against both segments with
                                    // CatchLine; if it fails, none of the points is used.
                                    if (!MouseControls.CatchLine(_partsList[cid].Stp, _partsList[cid].Edp, inters[0], compareLimits) ||
                                        !MouseControls.CatchLine(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, inters[0], compareLimits))
                                        break;


                                    // Each accepted point becomes a node on the earlier edge and
                                    // then cuts or joins the current pieces.
                                    for (int intersectioncid = 0; intersectioncid < inters.Length; intersectioncid++)
                                    {
                                        // -1 means no piece of the earlier edge gave a node for
                                        // this point.
                                        int pid = -1;
                                        // Backward over the line pieces. Unlike the polyline
                                        // branch, this scan stops at the first piece that matches
                                        // or is cut.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // A point at a piece's Stp node reuses that node.
                                            if (StaticClasses.Equals2(inters[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Stp;
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(inters[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Edp;
                                                break;
                                            }
                                            // The point lies inside this straight piece, so the
                                            // piece is cut there.
                                            if (MouseControls.CatchLine(this._pdots[linesGot[lineNO].Stp].Pt, _pdots[linesGot[lineNO].Edp].Pt, inters[intersectioncid], compareLimits))
                                            {
                                                //打断
                                                if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                    this._linesBreak.Add(linesGot[lineNO].OldID);

                                                // This node is always stored below, since the cut is
                                                // certain once this branch is entered.
                                                PDot dot = new PDot()
                                                {
                                                    ID = pointIDIndex++,
                                                    Pt = inters[intersectioncid],
                                                    Lines = new List<int>(),
                                                };

                                                // First half runs from the old Stp node to the cut.
                                                // Its neighbour points are the far ends: the cut
                                                // point for the Stp end and the old Stp position for
                                                // the cut end.
                                                PLine line1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = linesGot[lineNO].Stp,
                                                    Edp = dot.ID,
                                                    StpNext = inters[intersectioncid],
                                                    EdpNext = this._pdots[linesGot[lineNO].Stp].Pt
                                                };

                                                // Second half runs from the cut to the old Edp node,
                                                // with the old Edp position and the cut point as
                                                // neighbour points.
                                                PLine line2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = dot.ID,
                                                    Edp = linesGot[lineNO].Edp,
                                                    StpNext = this._pdots[linesGot[lineNO].Edp].Pt,
                                                    EdpNext = inters[intersectioncid],
                                                };

                                                // The old piece's ID is swapped for line1 at its Stp
                                                // node.
                                                PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line1.ID);
                                                this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                // The old piece's ID is swapped for line2 at its Edp
                                                // node.
                                                tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line2.ID);
                                                this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                // The cut node lists both halves.
                                                dot.Lines.Add(line1.ID);
                                                dot.Lines.Add(line2.ID);

                                                // The halves replace the piece in linesGot in order.
                                                linesGot.Insert(lineNO + 1, line1);
                                                linesGot.Insert(lineNO + 2, line2);
                                                linesGot.RemoveAt(lineNO);

                                                // The ID was just taken from pointIDIndex, so Add
                                                // does not meet an existing key.
                                                this._pdots.Add(dot.ID, dot);
                                                pid = dot.ID;
                                                break;
                                            }
                                        }

                                        // Without a node on the earlier edge the current pieces
                                        // are left as they are.
                                        if (pid == -1)
                                            continue;

                                        //看pdefined所有线段是否有要打断的
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Current piece's Stp node is at the point: join it
                                            // with pid.
                                            if (StaticClasses.Equals2(inters[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                if (!this._pdots.ContainsKey(tempLines[id].Stp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Stp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Stp != pid)
                                                {
                                                    // oldpid is folded into pid and then removed, as in
                                                    // the polyline branch above.
                                                    int oldpid = tempLines[id].Stp;
                                                    // Edge IDs move across without repeats.
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    // Renames in the current part's pieces.
                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Renames in the accepted edges.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // Renames in the pieces of the edge under test.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // oldpid has no references left.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                // One piece per crossing.
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(inters[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Current piece's Edp node is at the point: same
                                                // join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is this piece's Edp node.
                                                    int oldpid = tempLines[id].Edp;
                                                    // pid takes over oldpid's edge IDs.
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Accepted edges ending at oldpid now end at pid.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // Pieces of the edge under test are renamed too.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }

                                            // The point lies inside a current line piece, found
                                            // from its node positions.
                                            if (MouseControls.CatchLine(_pdots[tempLines[id].Stp].Pt, _pdots[tempLines[id].Edp].Pt, inters[intersectioncid], compareLimits))
                                            {
                                                // The current part's key is recorded, since its
                                                // piece is cut.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                // The node from the earlier edge is shared with the
                                                // current part.
                                                PDot dot1 = this._pdots[pid];

                                                // Straight halves: each end's neighbour point is the
                                                // opposite end of the half.
                                                PLine tmpline1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = tempLines[id].Stp,
                                                    Edp = dot1.ID,
                                                    StpNext = dot1.Pt,
                                                    EdpNext = this._pdots[tempLines[id].Stp].Pt
                                                };

                                                // Second half from pid to the old Edp node.
                                                PLine tmpline2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = dot1.ID,
                                                    Edp = tempLines[id].Edp,
                                                    StpNext = this._pdots[tempLines[id].Edp].Pt,
                                                    EdpNext = dot1.Pt,
                                                };

                                                // Swap the old piece's ID at its Stp node.
                                                PDot dot = this._pdots[tempLines[id].Stp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline1.ID);
                                                this._pdots[tempLines[id].Stp] = dot;

                                                // Swap at its Edp node.
                                                dot = this._pdots[tempLines[id].Edp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline2.ID);
                                                this._pdots[tempLines[id].Edp] = dot;

                                                // pid gains both halves of the current piece.
                                                dot1.Lines.Add(tmpline1.ID);
                                                dot1.Lines.Add(tmpline2.ID);

                                                // Replace the piece in tempLines in order.
                                                tempLines.Insert(id + 1, tmpline1);
                                                tempLines.Insert(id + 2, tmpline2);
                                                tempLines.RemoveAt(id);

                                                // Store the changed node under pid.
                                                this._pdots[pid] = dot1;

                                                //每次分割一个元素，也只会使一个元素再分割的几率
                                                break;
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // The earlier edge is replaced by its pieces, or by its
                                    // renamed copy if nothing was cut.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                                // The earlier edge is an arc piece; its geometry comes from its
                                // part's Ctp, R and IsLagArc and from its node positions.
                                case Kind.arc:
                                    #region 直线与弧线相交
                                    // Candidate points from two sources, gathered before
                                    // filtering.
                                    List<PointF> interslist = new List<PointF>();
                                    // Crossings of the current line with the circle given by the
                                    // arc part's Ctp and R, at tolerance 0.1; whether they lie on
                                    // this arc piece is checked below.
                                    PointF[] tmpinters = UiMath.LineIntersectArcPoint(_partsList[cid].Stp, _partsList[cid].Edp, _partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].R, 0.1);
                                    if (tmpinters != null)
                                        interslist.AddRange(tmpinters);
                                    // UiMath.JointlyPoint adds points the current line shares with
                                    // the arc piece's node positions. List.Contains compares
                                    // exactly, so a point a little off a crossing is kept and
                                    // later lands on the same node through Equals2.
                                    tmpinters = UiMath.JointlyPoint(_partsList[cid].Stp, _partsList[cid].Edp, _pdots[pdefined[index].Edp].Pt, _pdots[pdefined[index].Stp].Pt, compareLimits);
                                    if (tmpinters != null)
                                        for (int itmpinters = 0; itmpinters < tmpinters.Length; itmpinters++)
                                            if (!interslist.Contains(tmpinters[itmpinters]))
                                                interslist.Add(tmpinters[itmpinters]);

                                    // Each candidate is filtered and then placed on both sides.
                                    for (int intersectioncid = 0; intersectioncid < interslist.Count; intersectioncid++)
                                    {
                                        // A point is kept only if CatchSLArc passes for the arc
                                        // piece and CatchLine passes for the current line. The arc
                                        // test uses the piece's node positions (Edp first), the
                                        // part's Ctp and R, and the flag UiMath.IsItLargeArc
                                        // derives for this piece.
                                        if (!MouseControls.CatchSLArc(_pdots[pdefined[index].Edp].Pt, _pdots[pdefined[index].Stp].Pt, _partsList[pdefined[index].OldID].Ctp, interslist[intersectioncid],
                                    UiMath.IsItLargeArc(_partsList[pdefined[index].OldID].Ctp, _pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[pdefined[index].OldID].IsLagArc),
                                    _partsList[pdefined[index].OldID].R, compareLimits) ||
                                        !MouseControls.CatchLine(_partsList[cid].Stp, _partsList[cid].Edp, interslist[intersectioncid], compareLimits))
                                            continue;

                                        // pid is the node for this point on the arc edge.
                                        int pid = -1;
                                        // Backward over the arc pieces, stopping at the first that
                                        // matches or is cut.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // A point at a piece's Stp node reuses it.
                                            if (StaticClasses.Equals2(interslist[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Stp;
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(interslist[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Edp;
                                                break;
                                            }
                                            // The point is inside this arc piece, so the piece is
                                            // cut there.
                                            if (MouseControls.CatchSLArc(this._pdots[linesGot[lineNO].Edp].Pt, _pdots[linesGot[lineNO].Stp].Pt, _partsList[linesGot[lineNO].OldID].Ctp, interslist[intersectioncid],
                                    UiMath.IsItLargeArc(_partsList[linesGot[lineNO].OldID].Ctp, _pdots[linesGot[lineNO].Stp].Pt, _pdots[linesGot[lineNO].Edp].Pt, _partsList[linesGot[lineNO].OldID].IsLagArc),
                                    _partsList[linesGot[lineNO].OldID].R, compareLimits))
                                            {
                                                //打断
                                                if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                    this._linesBreak.Add(linesGot[lineNO].OldID);

                                                // New node at the cut; stored below.
                                                PDot dot = new PDot()
                                                {
                                                    ID = pointIDIndex++,
                                                    Pt = interslist[intersectioncid],
                                                    Lines = new List<int>(),
                                                };
                                                // Samples the arc from the piece's Stp angle to the
                                                // cut angle with 32 points. poly[1] and
                                                // poly[poly.Length - 2], the second and next-to-last
                                                // samples, become the first half's StpNext and
                                                // EdpNext.
                                                PointF[] poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[pdefined[index].OldID].R, UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, _pdots[linesGot[lineNO].Stp].Pt),
                                UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, dot.Pt), _partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].IsLagArc);
                                                // Arc halves made by a cut carry no Points; later
                                                // tests on them use their part's Ctp and R with
                                                // their node positions.
                                                PLine line1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = linesGot[lineNO].Stp,
                                                    Edp = dot.ID,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2]
                                                };

                                                // Second sampling runs from the cut angle to the
                                                // piece's Edp angle and gives the neighbour points
                                                // of the second half.
                                                poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[pdefined[index].OldID].R, UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, dot.Pt), UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, _pdots[linesGot[lineNO].Edp].Pt), _partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].IsLagArc);
                                                PLine line2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = dot.ID,
                                                    Edp = linesGot[lineNO].Edp,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2]
                                                };

                                                // Swap the old piece's ID at its Stp node.
                                                PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line1.ID);
                                                this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                // Swap at its Edp node.
                                                tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line2.ID);
                                                this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                // The cut node lists both halves.
                                                dot.Lines.Add(line1.ID);
                                                dot.Lines.Add(line2.ID);

                                                // Replace the piece in linesGot in order.
                                                linesGot.Insert(lineNO + 1, line1);
                                                linesGot.Insert(lineNO + 2, line2);
                                                linesGot.RemoveAt(lineNO);

                                                // Store the new node.
                                                this._pdots.Add(dot.ID, dot);

                                                pid = dot.ID;
                                                break;
                                            }
                                        }

                                        // No node on the arc edge: leave the current pieces alone.
                                        if (pid == -1)
                                            continue;

                                        //看pdefined所有线段是否有要打断的
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Current line piece's Stp node is at the point: join
                                            // with pid.
                                            if (StaticClasses.Equals2(interslist[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                if (!this._pdots.ContainsKey(tempLines[id].Stp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Stp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Stp != pid)
                                                {
                                                    // Merge oldpid into pid.
                                                    int oldpid = tempLines[id].Stp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    // Rename in the current pieces.
                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the accepted edges.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the arc pieces being built.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Drop the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(interslist[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Current piece's Edp node is at the point: same
                                                // join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node.
                                                    int oldpid = tempLines[id].Edp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Accepted edges ending at oldpid now end at pid.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }

                                            // The point is inside a current line piece, tested
                                            // from its node positions.
                                            if (MouseControls.CatchLine(_pdots[tempLines[id].Stp].Pt, _pdots[tempLines[id].Edp].Pt, interslist[intersectioncid], compareLimits))
                                            {
                                                // Record the current part as cut.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                // Shared node from the arc edge.
                                                PDot dot1 = this._pdots[pid];

                                                // Straight halves of the current line piece, with
                                                // the opposite ends as neighbour points.
                                                PLine tmpline1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = tempLines[id].Stp,
                                                    Edp = dot1.ID,
                                                    StpNext = dot1.Pt,
                                                    EdpNext = this._pdots[tempLines[id].Stp].Pt
                                                };

                                                PLine tmpline2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = dot1.ID,
                                                    Edp = tempLines[id].Edp,
                                                    StpNext = this._pdots[tempLines[id].Edp].Pt,
                                                    EdpNext = dot1.Pt
                                                };

                                                // Swap the old piece's ID at its Stp node.
                                                PDot dot = this._pdots[tempLines[id].Stp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline1.ID);
                                                this._pdots[tempLines[id].Stp] = dot;

                                                // Swap at its Edp node.
                                                dot = this._pdots[tempLines[id].Edp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline2.ID);
                                                this._pdots[tempLines[id].Edp] = dot;

                                                // pid lists the current halves as well as the arc
                                                // halves.
                                                dot1.Lines.Add(tmpline1.ID);
                                                dot1.Lines.Add(tmpline2.ID);

                                                // Replace the piece in tempLines.
                                                tempLines.Insert(id + 1, tmpline1);
                                                tempLines.Insert(id + 2, tmpline2);
                                                tempLines.RemoveAt(id);

                                                // Store the changed node.
                                                this._pdots[pid] = dot1;

                                                //每次分割一个元素，也只会使一个元素再分割的几率
                                                break;
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Swap the arc edge for its pieces.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                            }
                        }
                        // End of the line case; tempLines is appended to pdefined after the
                        // switch.
                        break;
                    #endregion
                    // An arc part becomes one or two edges, depending on how many Points it has,
                    // and is then cut against earlier edges.
                    case Kind.arc:
                        #region arc
                        // An arc part with R equal to 0 is dropped before any ID is taken.
                        if (this._partsList[cid].R == 0) { continue; }

                        // Both end nodes take IDs even if the arc turns out to be closed.
                        PDot arcpdot1 = new PDot()
                        {
                            ID = pointIDIndex++,
                            Pt = _partsList[cid].Stp,
                            Lines = new List<int>()
                        };

                        PDot arcpdot2 = new PDot()
                        {
                            ID = pointIDIndex++,
                            Pt = _partsList[cid].Edp,
                            Lines = new List<int>()
                        };
                        // When Stp equals Edp the arc is kept only if IsLagArc is set; then both
                        // ends use arcpdot1, and arcpdot2's ID goes unused. Without IsLagArc such
                        // an arc is dropped.
                        if (_partsList[cid].Stp.Equals(_partsList[cid].Edp))
                            if (_partsList[cid].IsLagArc)
                                arcpdot2 = arcpdot1;
                            else
                                continue;

                        // An arc with more than 6 Points is cut at its middle vertex into two
                        // edges, so a closed arc gives two edges between two different nodes
                        // rather than one edge back to its own node. The limit keeps the indices
                        // below in range: with 7 points the middle is index 3, Points[Length / 2 -
                        // 3] is Points[0] and Points[Length / 2 + 2] is Points[5].
                        if (_partsList[cid].Points.Length > 6)
                        {
                            // Middle node at Points[Length / 2], integer division.
                            PDot dot = new PDot()
                            {
                                ID = pointIDIndex++,
                                Pt = _partsList[cid].Points[_partsList[cid].Points.Length / 2],
                                Lines = new List<int>(),
                            };

                            List<PointF> newLine1 = new List<PointF>(), newLine2 = new List<PointF>();
                            // Points before the middle go to the first half and points after it to
                            // the second, while the middle vertex goes to both. Example: 33 points
                            // give two halves of 17, sharing Points[16].
                            for (int ip = 0; ip < _partsList[cid].Points.Length; ip++)
                            {
                                if (ip < _partsList[cid].Points.Length / 2)
                                {
                                    newLine1.Add(_partsList[cid].Points[ip]);
                                }
                                else
                                    if (ip == _partsList[cid].Points.Length / 2)
                                {
                                    newLine1.Add(_partsList[cid].Points[ip]);
                                    newLine2.Add(_partsList[cid].Points[ip]);
                                }
                                else
                                {
                                    newLine2.Add(_partsList[cid].Points[ip]);
                                }
                            }
                            // Neighbour points sit a few samples in from each end: Points[2],
                            // Points[Length / 2 - 3], Points[Length / 2 + 2] and Points[Length -
                            // 3]. With 33 points these are indices 2, 13, 18 and 30.
                            PLine line1 = new PLine()
                            {
                                ID = lineIDIndex++,
                                OldID = cid,
                                Stp = arcpdot1.ID,
                                Edp = dot.ID,
                                StpNext = _partsList[cid].Points[2],
                                EdpNext = _partsList[cid].Points[_partsList[cid].Points.Length / 2 - 3],
                                Points = newLine1.ToArray(),
                            };

                            // The second half runs from the middle node to arcpdot2, which for a
                            // closed arc is arcpdot1.
                            PLine line2 = new PLine()
                            {
                                ID = lineIDIndex++,
                                OldID = cid,
                                Stp = dot.ID,
                                Edp = arcpdot2.ID,
                                StpNext = _partsList[cid].Points[_partsList[cid].Points.Length / 2 + 2],
                                EdpNext = _partsList[cid].Points[_partsList[cid].Points.Length - 3],
                                Points = newLine2.ToArray(),
                            };

                            // The start node and the middle node list their halves.
                            arcpdot1.Lines.Add(line1.ID);
                            dot.Lines.Add(line1.ID);
                            dot.Lines.Add(line2.ID);
                            // For a closed arc both halves end at arcpdot1, so its list gets both
                            // edge IDs.
                            if (arcpdot1.ID != arcpdot2.ID)
                                arcpdot2.Lines.Add(line2.ID);
                            else
                                arcpdot1.Lines.Add(line2.ID);

                            // Both halves go into tempLines and are cut against earlier edges as
                            // pieces of this part.
                            tempLines.Add(line1);
                            tempLines.Add(line2);

                            // Nodes are stored before the intersection loop. A closed arc stores
                            // one end node only, since Add would throw on the repeated ID.
                            this._pdots.Add(arcpdot1.ID, arcpdot1);
                            this._pdots.Add(dot.ID, dot);
                            if (arcpdot1.ID != arcpdot2.ID)
                                this._pdots.Add(arcpdot2.ID, arcpdot2);
                        }
                        else
                        {
                            // One edge for the whole arc. StpNext is Points[2], or the last point
                            // when there are at most 2; EdpNext is Points[Length - 3], or
                            // Points[0] when there are at most 3. Example: 5 points give Points[2]
                            // for both; 3 points give Points[2] and Points[0].
                            PLine line1 = new PLine()
                            {
                                ID = lineIDIndex++,
                                OldID = cid,
                                Stp = arcpdot1.ID,
                                Edp = arcpdot2.ID,
                                StpNext = _partsList[cid].Points.Length <= 2 ? _partsList[cid].Points[_partsList[cid].Points.Length - 1] : _partsList[cid].Points[2],
                                EdpNext = _partsList[cid].Points.Length <= 3 ? _partsList[cid].Points[0] : _partsList[cid].Points[_partsList[cid].Points.Length - 3],
                                Points = _partsList[cid].Points,
                            };

                            // A closed arc lists its one edge only once at its shared node.
                            arcpdot1.Lines.Add(line1.ID);
                            if (arcpdot1.ID != arcpdot2.ID)
                                arcpdot2.Lines.Add(line1.ID);

                            // The single edge is this part's only piece so far.
                            tempLines.Add(line1);

                            // The second node is stored only when it differs from the first.
                            this._pdots.Add(arcpdot1.ID, arcpdot1);
                            if (arcpdot1.ID != arcpdot2.ID)
                                this._pdots.Add(arcpdot2.ID, arcpdot2);
                        }

                        // Backward over earlier edges, for the same reason as in the line case:
                        // pieces inserted after index are not revisited.
                        for (int index = pdefined.Count - 1; index >= 0; index--)
                        {
                            linesGot.Clear();
                            linesGot.Add(pdefined[index]);
                            // An earlier edge whose part key is no longer in _partsList is
                            // skipped, since the kind lookup below needs the part.
                            if (!this._partsList.ContainsKey(pdefined[index].OldID))
                                continue;

                            // Choose the routine by the kind of the earlier edge's part.
                            switch (this._partsList[pdefined[index].OldID].PartsKind)
                            {
                                // The earlier edge is a polyline piece.
                                case Kind.polyline:
                                    #region 弧线与polyline相交
                                    // Crossings of the whole current arc, given by its part's Stp,
                                    // Edp, Ctp and R, with the polyline piece's Points.
                                    var intersections = UiMath.ArcIntersectPolyLinePoint(_partsList[cid].Stp, _partsList[cid].Edp, _partsList[cid].Ctp, _partsList[cid].R, pdefined[index].Points, 0.0001f);
                                    // No crossings: the earlier edge stays as it is.
                                    if (intersections == null)
                                    {
                                        break;
                                    }

                                    // Each crossing gets a node on the polyline and is then placed
                                    // on the arc pieces.
                                    for (int intersectioncid = 0; intersectioncid < intersections.Length; intersectioncid++)
                                    {
                                        int pid = -1;
                                        // Same scan as for a line against a polyline: no break,
                                        // every piece is visited from last to first, and the last
                                        // match or cut sets pid.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // A crossing at a piece end reuses that node.
                                            if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                                pid = linesGot[lineNO].Stp;
                                            else
                                                if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                                    pid = linesGot[lineNO].Edp;
                                                else
                                                {
                                                    //打断
                                                    if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                        this._linesBreak.Add(linesGot[lineNO].OldID);

                                                    // Node for a possible cut; it takes an ID even if no
                                                    // segment holds the point.
                                                    PDot dot = new PDot()
                                                    {
                                                        ID = pointIDIndex++,
                                                        Pt = intersections[intersectioncid],
                                                        Lines = new List<int>(),
                                                    };

                                                    // Walk the polyline piece's segments from ip = 1.
                                                    for (int ip = 1; ip < linesGot[lineNO].Points.Length; ip++)
                                                    {
                                                        // Vertex case: cut at an inner vertex that matches
                                                        // the point.
                                                        if (ip < linesGot[lineNO].Points.Length - 1 && StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip], compareLimits))
                                                        {
                                                            List<PointF> newLine1 = new List<PointF>();
                                                            List<PointF> newLine2 = new List<PointF>();
                                                            for (int ipp = 0; ipp < linesGot[lineNO].Points.Length; ipp++)
                                                            {
                                                                if (ipp <= ip)
                                                                    newLine1.Add(linesGot[lineNO].Points[ipp]);
                                                                if (ipp >= ip)
                                                                    newLine2.Add(linesGot[lineNO].Points[ipp]);
                                                            }

                                                            // First half keeps the old Stp node and StpNext,
                                                            // with Points[ip - 1] next to the cut.
                                                            PLine line1 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = linesGot[lineNO].Stp,
                                                                Edp = dot.ID,
                                                                StpNext = linesGot[lineNO].StpNext,
                                                                EdpNext = linesGot[lineNO].Points[ip - 1],
                                                                Points = newLine1.ToArray()
                                                            };

                                                            // Second half starts at the cut with Points[ip + 1]
                                                            // as its neighbour.
                                                            PLine line2 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = dot.ID,
                                                                Edp = linesGot[lineNO].Edp,
                                                                StpNext = linesGot[lineNO].Points[ip + 1],
                                                                EdpNext = linesGot[lineNO].EdpNext,
                                                                Points = newLine2.ToArray()
                                                            };

                                                            // Swap the old piece's ID at its end nodes.
                                                            PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line1.ID);
                                                            this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                            tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line2.ID);
                                                            this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                            // The cut node lists both halves without repeats.
                                                            if (!dot.Lines.Contains(line1.ID))
                                                                dot.Lines.Add(line1.ID);
                                                            if (!dot.Lines.Contains(line2.ID))
                                                                dot.Lines.Add(line2.ID);

                                                            // Replace the piece in linesGot, leaving lower
                                                            // entries in place.
                                                            linesGot.Insert(lineNO + 1, line1);
                                                            linesGot.Insert(lineNO + 2, line2);
                                                            linesGot.RemoveAt(lineNO);

                                                            if (!this._pdots.ContainsKey(dot.ID))
                                                                this._pdots.Add(dot.ID, dot);
                                                            else
                                                                this._pdots[dot.ID] = dot;

                                                            // The cut node becomes pid; only the segment walk
                                                            // ends here.
                                                            pid = dot.ID;
                                                            break;
                                                        }

                                                        // Segment case: the point lies strictly inside a
                                                        // segment.
                                                        if (MouseControls.CatchLine(linesGot[lineNO].Points[ip - 1], linesGot[lineNO].Points[ip], dot.Pt, compareLimits))
                                                        {
                                                            // A point on either vertex of the segment is left to
                                                            // the vertex case or to the piece ends.
                                                            if (StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip - 1], compareLimits)
                                                                || StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip], compareLimits))
                                                                continue;

                                                            // Both halves get the cut point, at the end of the
                                                            // first and the start of the second.
                                                            List<PointF> newLine1 = new List<PointF>();
                                                            List<PointF> newLine2 = new List<PointF>();
                                                            newLine2.Add(dot.Pt);

                                                            for (int ipp = 0; ipp < linesGot[lineNO].Points.Length; ipp++)
                                                            {
                                                                if (ipp < ip)
                                                                    newLine1.Add(linesGot[lineNO].Points[ipp]);
                                                                if (ipp >= ip)
                                                                    newLine2.Add(linesGot[lineNO].Points[ipp]);
                                                            }
                                                            newLine1.Add(dot.Pt);

                                                            // The first half's EdpNext is the vertex before the
                                                            // cut.
                                                            PLine line1 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = linesGot[lineNO].Stp,
                                                                Edp = dot.ID,
                                                                StpNext = linesGot[lineNO].StpNext,
                                                                EdpNext = linesGot[lineNO].Points[ip - 1],
                                                                Points = newLine1.ToArray()
                                                            };

                                                            // The second half's StpNext is Points[ip], the
                                                            // vertex after the cut.
                                                            PLine line2 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = dot.ID,
                                                                Edp = linesGot[lineNO].Edp,
                                                                StpNext = linesGot[lineNO].Points[ip],
                                                                EdpNext = linesGot[lineNO].EdpNext,
                                                                Points = newLine2.ToArray()
                                                            };

                                                            // Swap the old piece's ID at its end nodes.
                                                            PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line1.ID);
                                                            this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                            tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line2.ID);
                                                            this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                            if (!dot.Lines.Contains(line1.ID))
                                                                dot.Lines.Add(line1.ID);
                                                            if (!dot.Lines.Contains(line2.ID))
                                                                dot.Lines.Add(line2.ID);

                                                            // Replace the piece with its halves.
                                                            linesGot.Insert(lineNO + 1, line1);
                                                            linesGot.Insert(lineNO + 2, line2);
                                                            linesGot.RemoveAt(lineNO);

                                                            if (!this._pdots.ContainsKey(dot.ID))
                                                                this._pdots.Add(dot.ID, dot);
                                                            else
                                                                this._pdots[dot.ID] = dot;

                                                            // pid is the node inside the segment.
                                                            pid = dot.ID;
                                                            break;
                                                        }
                                                    }
                                                }
                                        }

                                        // No node on the polyline: the arc is not cut for this
                                        // point.
                                        if (pid == -1)
                                            continue;

                                        // Place the node on the current arc pieces, backward,
                                        // stopping at the first that matches or holds it.
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Arc piece's Stp node at the point: join it with pid.
                                            if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                if (!this._pdots.ContainsKey(tempLines[id].Stp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Stp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Stp != pid)
                                                {
                                                    // Merge oldpid into pid across _pdots, tempLines,
                                                    // pdefined and linesGot.
                                                    int oldpid = tempLines[id].Stp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    // Rename in the arc's own pieces.
                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the accepted edges.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the polyline pieces.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Arc piece's Edp node at the point: same join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node folded into pid.
                                                    int oldpid = tempLines[id].Edp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }

                                            // The point lies inside a current arc piece when
                                            // CatchSLArc passes for the piece's node positions,
                                            // its part's Ctp and R, and the flag IsItLargeArc
                                            // gives for the piece.
                                            if (MouseControls.CatchSLArc(this._pdots[tempLines[id].Edp].Pt, _pdots[tempLines[id].Stp].Pt, _partsList[tempLines[id].OldID].Ctp, intersections[intersectioncid],
                                    UiMath.IsItLargeArc(_partsList[tempLines[id].OldID].Ctp, _pdots[tempLines[id].Stp].Pt, _pdots[tempLines[id].Edp].Pt, _partsList[tempLines[id].OldID].IsLagArc),
                                    _partsList[tempLines[id].OldID].R, compareLimits))
                                            {
                                                // Record the current part as cut.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                // Shared node from the polyline.
                                                PDot dot1 = this._pdots[pid];
                                                // Sample from the piece's Stp angle to the cut to
                                                // get the first half's neighbour points, poly[1] and
                                                // poly[poly.Length - 2].
                                                PointF[] poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[tempLines[id].OldID].R, UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, _pdots[tempLines[id].Stp].Pt), UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, dot1.Pt), _partsList[tempLines[id].OldID].Ctp, _partsList[tempLines[id].OldID].IsLagArc);
                                                // First arc half; it carries no Points.
                                                PLine tmpline1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = tempLines[id].Stp,
                                                    Edp = dot1.ID,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2],
                                                };

                                                // Sample from the cut to the piece's Edp angle for
                                                // the second half.
                                                poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[tempLines[id].OldID].R, UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, dot1.Pt), UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, _pdots[tempLines[id].Edp].Pt), _partsList[tempLines[id].OldID].Ctp, _partsList[tempLines[id].OldID].IsLagArc);
                                                var tmpline2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = dot1.ID,
                                                    Edp = tempLines[id].Edp,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2],
                                                };

                                                // Swap the old piece's ID at its end nodes.
                                                var dot = this._pdots[tempLines[id].Stp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline1.ID);
                                                this._pdots[tempLines[id].Stp] = dot;

                                                dot = this._pdots[tempLines[id].Edp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline2.ID);
                                                this._pdots[tempLines[id].Edp] = dot;

                                                // pid gains both arc halves.
                                                dot1.Lines.Add(tmpline1.ID);
                                                dot1.Lines.Add(tmpline2.ID);

                                                // Replace the arc piece in tempLines.
                                                tempLines.Insert(id + 1, tmpline1);
                                                tempLines.Insert(id + 2, tmpline2);
                                                tempLines.RemoveAt(id);

                                                // Store the changed node.
                                                this._pdots[pid] = dot1;

                                                //每次分割一个元素，也只会使一个元素再分割的几率
                                                break;
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Replace the polyline edge with its pieces.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                                // The earlier edge is a straight line piece, and the current part
                                // is an arc.
                                case Kind.line:
                                    #region 弧线与直线相交
                                    // Candidates from the circle crossing and from shared end
                                    // points.
                                    List<PointF> pliststemp = new List<PointF>();
                                    // Crossings of the line piece, at its current node positions,
                                    // with the circle given by the current arc's Ctp and R, at
                                    // tolerance 0.1.
                                    PointF[] tmptInses = UiMath.LineIntersectArcPoint(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[cid].Ctp, _partsList[cid].R, 0.1);
                                    if (tmptInses != null)
                                        pliststemp.AddRange(tmptInses);
                                    // Adds points the line piece shares with the arc's ends; the
                                    // arc's Edp is passed before its Stp. Exact repeats are
                                    // skipped.
                                    tmptInses = UiMath.JointlyPoint(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[cid].Edp, _partsList[cid].Stp, compareLimits);
                                    if (tmptInses != null)
                                        for (int inum = 0; inum < tmptInses.Length; inum++)
                                            if (!pliststemp.Contains(tmptInses[inum]))
                                                pliststemp.Add(tmptInses[inum]);

                                    // Each candidate is filtered, then placed on both sides.
                                    for (int intersectioncid = 0; intersectioncid < pliststemp.Count; intersectioncid++)
                                    {
                                        // A point must pass CatchSLArc for the whole current arc
                                        // and CatchLine for the line piece. The arc test uses the
                                        // part's own IsLagArc flag, not IsItLargeArc.
                                        if (!MouseControls.CatchSLArc(_partsList[cid].Edp, _partsList[cid].Stp,
                                            _partsList[cid].Ctp, pliststemp[intersectioncid], _partsList[cid].IsLagArc, _partsList[cid].R, compareLimits)
                                            || !MouseControls.CatchLine(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, pliststemp[intersectioncid], compareLimits))
                                            continue;

                                        // -1 until a line piece gives a node.
                                        int pid = -1;
                                        // Backward over the line pieces, stopping at the first
                                        // that matches or is cut.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // Reuse the Stp node when the point matches it.
                                            if (StaticClasses.Equals2(pliststemp[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Stp;
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(pliststemp[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Edp;
                                                break;
                                            }
                                            // The point lies inside this line piece: cut it.
                                            if (MouseControls.CatchLine(this._pdots[linesGot[lineNO].Stp].Pt, _pdots[linesGot[lineNO].Edp].Pt, pliststemp[intersectioncid], compareLimits))
                                            {
                                                //打断
                                                if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                    this._linesBreak.Add(linesGot[lineNO].OldID);

                                                // New node at the cut.
                                                PDot dot = new PDot()
                                                {
                                                    ID = pointIDIndex++,
                                                    Pt = pliststemp[intersectioncid],
                                                    Lines = new List<int>(),
                                                };

                                                // Straight half from the old Stp node to the cut,
                                                // with the opposite ends as neighbour points.
                                                PLine line1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = linesGot[lineNO].Stp,
                                                    Edp = dot.ID,
                                                    StpNext = pliststemp[intersectioncid],
                                                    EdpNext = this._pdots[linesGot[lineNO].Stp].Pt
                                                };

                                                // Straight half from the cut to the old Edp node.
                                                PLine line2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = dot.ID,
                                                    Edp = linesGot[lineNO].Edp,
                                                    StpNext = this._pdots[linesGot[lineNO].Edp].Pt,
                                                    EdpNext = pliststemp[intersectioncid]
                                                };

                                                // Swap the old piece's ID at its end nodes.
                                                PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line1.ID);
                                                this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line2.ID);
                                                this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                // The cut node lists both halves.
                                                dot.Lines.Add(line1.ID);
                                                dot.Lines.Add(line2.ID);

                                                // Replace the line piece in linesGot.
                                                linesGot.Insert(lineNO + 1, line1);
                                                linesGot.Insert(lineNO + 2, line2);
                                                linesGot.RemoveAt(lineNO);

                                                // Store the new node.
                                                this._pdots.Add(dot.ID, dot);

                                                pid = dot.ID;
                                                break;
                                            }
                                        }

                                        // No node on the line: leave the arc pieces alone.
                                        if (pid == -1)
                                            continue;

                                        // Place the node on the current arc pieces, backward.
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Arc piece's Stp node at the point: join with pid.
                                            if (StaticClasses.Equals2(pliststemp[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                if (!this._pdots.ContainsKey(tempLines[id].Stp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Stp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Stp != pid)
                                                {
                                                    // Merge oldpid into pid.
                                                    int oldpid = tempLines[id].Stp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    // Rename in the arc pieces.
                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the accepted edges.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the line pieces.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(pliststemp[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Arc piece's Edp node at the point: same join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node.
                                                    int oldpid = tempLines[id].Edp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }

                                            // The point lies inside a current arc piece by
                                            // CatchSLArc, using the piece's own end positions.
                                            if (MouseControls.CatchSLArc(this._pdots[tempLines[id].Edp].Pt, _pdots[tempLines[id].Stp].Pt, _partsList[tempLines[id].OldID].Ctp, pliststemp[intersectioncid],
                                    UiMath.IsItLargeArc(_partsList[tempLines[id].OldID].Ctp, _pdots[tempLines[id].Stp].Pt, _pdots[tempLines[id].Edp].Pt, _partsList[tempLines[id].OldID].IsLagArc),
                                    _partsList[tempLines[id].OldID].R, compareLimits))
                                            {
                                                // Record the current part as cut.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                // Shared node from the line piece.
                                                PDot dot1 = this._pdots[pid];
                                                // Uses cid's Ctp, R and IsLagArc. Every piece in
                                                // tempLines has OldID equal to cid, so this is the
                                                // same part the test above used.
                                                PointF[] poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[cid].R, UiMath.PointAngle(_partsList[cid].Ctp, _pdots[tempLines[id].Stp].Pt), UiMath.PointAngle(_partsList[cid].Ctp, dot1.Pt), _partsList[cid].Ctp, _partsList[cid].IsLagArc);
                                                PLine tmpline1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = tempLines[id].Stp,
                                                    Edp = dot1.ID,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2],
                                                };

                                                // Second sampling, from the cut to the piece's Edp
                                                // angle.
                                                poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[cid].R, UiMath.PointAngle(_partsList[cid].Ctp, dot1.Pt), UiMath.PointAngle(_partsList[cid].Ctp, _pdots[tempLines[id].Edp].Pt), _partsList[cid].Ctp, _partsList[cid].IsLagArc);
                                                var tmpline2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = dot1.ID,
                                                    Edp = tempLines[id].Edp,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2],
                                                };

                                                // Swap the old piece's ID at its end nodes.
                                                var dot = this._pdots[tempLines[id].Stp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline1.ID);
                                                this._pdots[tempLines[id].Stp] = dot;

                                                dot = this._pdots[tempLines[id].Edp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline2.ID);
                                                this._pdots[tempLines[id].Edp] = dot;

                                                // pid gains both arc halves.
                                                dot1.Lines.Add(tmpline1.ID);
                                                dot1.Lines.Add(tmpline2.ID);

                                                // Replace the arc piece in tempLines.
                                                tempLines.Insert(id + 1, tmpline1);
                                                tempLines.Insert(id + 2, tmpline2);
                                                tempLines.RemoveAt(id);

                                                // Store the changed node.
                                                this._pdots[pid] = dot1;

                                                //每次分割一个元素，也只会使一个元素再分割的几率
                                                break;
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Replace the line edge with its pieces.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                                // Both the earlier edge and the current part are arcs.
                                case Kind.arc:
                                    #region 弧线与弧线相切
                                    // Stays null unless the overlap routine runs.
                                    PointF[] pliststmpin = null;

                                    // If UiMath.IsArcCollinear passes for the two parts' Ctp and
                                    // R, UiMath.ArcCollinearPoint gives the shared points of the
                                    // earlier piece, at its node positions, and the current arc.
                                    if (UiMath.IsArcCollinear(_partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].R,
                                        _partsList[cid].Ctp, _partsList[cid].R))
                                        pliststmpin = UiMath.ArcCollinearPoint(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt,
                                            _partsList[cid].Stp, _partsList[cid].Edp, _partsList[cid].Ctp, _partsList[cid].R, compareLimits);
                                    // Without shared points, UiMath.ArcIntersectPoint gives the
                                    // crossings of the two circles.
                                    if (pliststmpin == null || pliststmpin.Length <= 0)
                                        pliststmpin = UiMath.ArcIntersectPoint(_partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].R, _partsList[cid].Ctp, _partsList[cid].R);
                                    // Still nothing: leave the earlier edge as it is.
                                    if (pliststmpin == null || pliststmpin.Length <= 0)
                                    {
                                        break;
                                    }
                                    // Each point is filtered, then placed on both arcs.
                                    for (int intersectioncid = 0; intersectioncid < pliststmpin.Length; intersectioncid++)
                                    {
                                        // A point must pass CatchSLArc for the earlier arc piece,
                                        // with IsItLargeArc, and for the whole current arc, with
                                        // its IsLagArc.
                                        if (!MouseControls.CatchSLArc(_pdots[pdefined[index].Edp].Pt, _pdots[pdefined[index].Stp].Pt, _partsList[pdefined[index].OldID].Ctp, pliststmpin[intersectioncid],
                                    UiMath.IsItLargeArc(_partsList[pdefined[index].OldID].Ctp, _pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[pdefined[index].OldID].IsLagArc),
                                    _partsList[pdefined[index].OldID].R, compareLimits) ||
                                         !MouseControls.CatchSLArc(_partsList[cid].Edp, _partsList[cid].Stp,
                                            _partsList[cid].Ctp, pliststmpin[intersectioncid], _partsList[cid].IsLagArc, _partsList[cid].R, compareLimits))
                                            continue;
                                        // pid will name the node on the earlier arc.
                                        int pid = -1;
                                        // Backward over the earlier arc's pieces, stopping at the
                                        // first that matches or is cut.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // Reuse the Stp node when the point matches it.
                                            if (StaticClasses.Equals2(pliststmpin[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Stp;
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(pliststmpin[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Edp;
                                                break;
                                            }
                                            // The point is inside this arc piece: cut it.
                                            if (MouseControls.CatchSLArc(this._pdots[linesGot[lineNO].Edp].Pt, _pdots[linesGot[lineNO].Stp].Pt, _partsList[linesGot[lineNO].OldID].Ctp,
                                                pliststmpin[intersectioncid],
                                    UiMath.IsItLargeArc(_partsList[linesGot[lineNO].OldID].Ctp, _pdots[linesGot[lineNO].Stp].Pt, _pdots[linesGot[lineNO].Edp].Pt, _partsList[linesGot[lineNO].OldID].IsLagArc),
                                    _partsList[linesGot[lineNO].OldID].R, compareLimits))
                                            {
                                                //打断
                                                if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                    this._linesBreak.Add(linesGot[lineNO].OldID);

                                                // New node at the cut.
                                                PDot dot = new PDot()
                                                {
                                                    ID = pointIDIndex++,
                                                    Pt = pliststmpin[intersectioncid],
                                                    Lines = new List<int>(),
                                                };
                                                // Samples use the piece's own part,
                                                // linesGot[lineNO].OldID, which is the part of
                                                // pdefined[index].
                                                PointF[] poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[linesGot[lineNO].OldID].R, UiMath.PointAngle(_partsList[linesGot[lineNO].OldID].Ctp, _pdots[linesGot[lineNO].Stp].Pt),
                                UiMath.PointAngle(_partsList[linesGot[lineNO].OldID].Ctp, dot.Pt), _partsList[linesGot[lineNO].OldID].Ctp, _partsList[linesGot[lineNO].OldID].IsLagArc);
                                                // First arc half, with neighbour points from the
                                                // samples next to each end.
                                                PLine line1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = linesGot[lineNO].Stp,
                                                    Edp = dot.ID,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2]
                                                };

                                                // Second sampling, from the cut to the piece's Edp
                                                // angle.
                                                poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[linesGot[lineNO].OldID].R, UiMath.PointAngle(_partsList[linesGot[lineNO].OldID].Ctp, dot.Pt), UiMath.PointAngle(_partsList[linesGot[lineNO].OldID].Ctp, _pdots[linesGot[lineNO].Edp].Pt), _partsList[linesGot[lineNO].OldID].Ctp, _partsList[linesGot[lineNO].OldID].IsLagArc);
                                                PLine line2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = dot.ID,
                                                    Edp = linesGot[lineNO].Edp,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2]
                                                };

                                                // Swap the old piece's ID at its end nodes.
                                                PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line1.ID);
                                                this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line2.ID);
                                                this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                // The cut node lists both halves.
                                                dot.Lines.Add(line1.ID);
                                                dot.Lines.Add(line2.ID);

                                                // Replace the arc piece in linesGot.
                                                linesGot.Insert(lineNO + 1, line1);
                                                linesGot.Insert(lineNO + 2, line2);
                                                linesGot.RemoveAt(lineNO);

                                                // Store the new node.
                                                this._pdots.Add(dot.ID, dot);

                                                pid = dot.ID;
                                                break;
                                            }
                                        }

                                        // No node on the earlier arc: nothing to place.
                                        if (pid == -1)
                                            continue;

                                        //看pdefined所有线段是否有要打断的
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Current arc piece's Stp node at the point: join with
                                            // pid.
                                            if (StaticClasses.Equals2(pliststmpin[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                if (!this._pdots.ContainsKey(tempLines[id].Stp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Stp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Stp != pid)
                                                {
                                                    // Merge oldpid into pid.
                                                    int oldpid = tempLines[id].Stp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    // Rename in the current pieces.
                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the accepted edges.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    // Rename in the earlier arc's pieces.
                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(pliststmpin[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Current arc piece's Edp node at the point: same
                                                // join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node.
                                                    int oldpid = tempLines[id].Edp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    // Accepted edges ending at oldpid now end at pid.
                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                                break;
                                            }

                                            // The point lies inside a current arc piece.
                                            if (MouseControls.CatchSLArc(this._pdots[tempLines[id].Edp].Pt, _pdots[tempLines[id].Stp].Pt, _partsList[tempLines[id].OldID].Ctp, pliststmpin[intersectioncid],
                                    UiMath.IsItLargeArc(_partsList[tempLines[id].OldID].Ctp, _pdots[tempLines[id].Stp].Pt, _pdots[tempLines[id].Edp].Pt, _partsList[tempLines[id].OldID].IsLagArc),
                                    _partsList[tempLines[id].OldID].R, compareLimits))
                                            {
                                                // Record the current part as cut.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                // Shared node from the earlier arc.
                                                PDot dot1 = this._pdots[pid];
                                                // Sample from the piece's Stp angle to the cut,
                                                // using the piece's part geometry.
                                                PointF[] poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[tempLines[id].OldID].R, UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, _pdots[tempLines[id].Stp].Pt), UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, dot1.Pt), _partsList[tempLines[id].OldID].Ctp, _partsList[tempLines[id].OldID].IsLagArc);
                                                PLine tmpline1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = tempLines[id].Stp,
                                                    Edp = dot1.ID,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2],
                                                };

                                                // Sample from the cut to the piece's Edp angle.
                                                poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[tempLines[id].OldID].R, UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, dot1.Pt), UiMath.PointAngle(_partsList[tempLines[id].OldID].Ctp, _pdots[tempLines[id].Edp].Pt), _partsList[tempLines[id].OldID].Ctp, _partsList[tempLines[id].OldID].IsLagArc);
                                                var tmpline2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = tempLines[id].OldID,
                                                    Stp = dot1.ID,
                                                    Edp = tempLines[id].Edp,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2],
                                                };

                                                // Swap the old piece's ID at its end nodes.
                                                var dot = this._pdots[tempLines[id].Stp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline1.ID);
                                                this._pdots[tempLines[id].Stp] = dot;

                                                dot = this._pdots[tempLines[id].Edp];
                                                if (dot.Lines.Contains(tempLines[id].ID))
                                                    dot.Lines.Remove(tempLines[id].ID);
                                                dot.Lines.Add(tmpline2.ID);
                                                this._pdots[tempLines[id].Edp] = dot;

                                                // pid lists the halves of both arcs.
                                                dot1.Lines.Add(tmpline1.ID);
                                                dot1.Lines.Add(tmpline2.ID);

                                                // Replace the arc piece in tempLines.
                                                tempLines.Insert(id + 1, tmpline1);
                                                tempLines.Insert(id + 2, tmpline2);
                                                tempLines.RemoveAt(id);

                                                // Store the changed node.
                                                this._pdots[pid] = dot1;

                                                //每次分割一个元素，也只会使一个元素再分割的几率
                                                break;
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Replace the earlier arc edge with its pieces.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                            }
                        }
                        // End of the arc case; tempLines is appended after the switch.
                        break;
                    #endregion
                    // A polyline part becomes one edge carrying all its Points, is cut at its own
                    // self-crossings, and is then cut against earlier edges.
                    case Kind.polyline:
                        #region line
                        // Both end nodes take IDs before the checks below.
                        PDot pdot4 = new PDot()
                        {
                            ID = pointIDIndex++,
                            Pt = _partsList[cid].Stp,
                            Lines = new List<int>()
                        };

                        PDot pdot5 = new PDot()
                        {
                            ID = pointIDIndex++,
                            Pt = _partsList[cid].Edp,
                            Lines = new List<int>()
                        };

                        // When Stp equals Edp, both ends use pdot4, and pdot5's ID goes unused.
                        if (_partsList[cid].Stp.Equals(_partsList[cid].Edp))
                            pdot5 = pdot4;

                        // pf2 is the first point after Points[0] that differs from Stp, falling
                        // back to the last point; it becomes StpNext. Example: Points [A, A, B, C]
                        // with Stp = A give pf2 = B.
                        PointF pf2 = _partsList[cid].Points[_partsList[cid].Points.Length - 1];
                        for (int i = 1; i < _partsList[cid].Points.Length; i++)
                            if (_partsList[cid].Points[i] != _partsList[cid].Stp)
                            {
                                pf2 = _partsList[cid].Points[i];
                                break;
                            }
                        // If pf2 still equals Stp, every point after the first equals Stp, and the
                        // polyline is dropped after its two node IDs were taken.
                        if (_partsList[cid].Stp.X == pf2.X && _partsList[cid].Stp.Y == pf2.Y)
                        {
                            continue;
                        }
                        // pf3 is the last point before the final one that differs from Edp,
                        // scanning back from Length - 2 to 1, with Points[0] as fallback; it
                        // becomes EdpNext. Example: [A, B, C, C] with Edp = C gives pf3 = B.
                        PointF pf3 = _partsList[cid].Points[0];
                        for (int i = _partsList[cid].Points.Length - 2; i > 0; i--)
                            if (_partsList[cid].Points[i] != _partsList[cid].Edp)
                            {
                                pf3 = _partsList[cid].Points[i];
                                break;
                            }


                        // One edge for the whole polyline, holding the part's Points array itself.
                        PLine tmpLine4 = new PLine()
                        {
                            ID = lineIDIndex++,
                            OldID = cid,
                            Stp = pdot4.ID,
                            Edp = pdot5.ID,
                            StpNext = pf2,
                            EdpNext = pf3,
                            Points = _partsList[cid].Points
                        };

                        // A closed polyline lists its edge once at its shared node.
                        pdot4.Lines.Add(tmpLine4.ID);
                        if (pdot4.ID != pdot5.ID)
                            pdot5.Lines.Add(tmpLine4.ID);
                        tempLines.Add(tmpLine4);
                        // The second node is stored only when it differs from the first.
                        this._pdots.Add(pdot4.ID, pdot4);
                        if (pdot4.ID != pdot5.ID)
                            this._pdots.Add(pdot5.ID, pdot5);

                        //求自相交的点，并转换
                        PointF[] tmppoint4 = UiMath.PolyLineIntersectItselfPoint(_partsList[cid].Points, 2, 0.0001f);
                        // Each self-crossing becomes a node that cuts the part's own pieces before
                        // any earlier edge is tested. The values 2 and 0.0001 are passed to
                        // PolyLineIntersectItselfPoint as they stand.
                        if (tmppoint4 != null)
                            for (int id = 0; id < tmppoint4.Length; id++)
                            {
                                // Node for this self-crossing; it is replaced by an existing node
                                // if the point matches a piece end.
                                PDot dot = new PDot()
                                {
                                    ID = pointIDIndex++,
                                    Pt = tmppoint4[id],
                                    Lines = new List<int>()
                                };
                                // Forward over the current pieces. After a cut, the second half
                                // sits at inner + 1 and is visited next. It starts at the new
                                // node, so the match below picks up that node, and the polyline's
                                // second pass through the same point is cut at the same node.
                                for (int inner = 0; inner < tempLines.Count; inner++)
                                {
                                    // A point that matches a piece end takes that stored node,
                                    // including a node made by a cut just before.
                                    if (StaticClasses.Equals2(dot.Pt, this._pdots[tempLines[inner].Stp].Pt, compareLimits))
                                        dot = this._pdots[tempLines[inner].Stp];
                                    else if (StaticClasses.Equals2(dot.Pt, this._pdots[tempLines[inner].Edp].Pt, compareLimits))
                                        dot = this._pdots[tempLines[inner].Edp];

                                    // Walk the piece's segments from ip = 1.
                                    for (int ip = 1; ip < tempLines[inner].Points.Length; ip++)
                                    {
                                        // Vertex case: cut at an inner vertex that matches the
                                        // point; both halves share the vertex.
                                        if (ip < tempLines[inner].Points.Length - 1 && StaticClasses.Equals2(dot.Pt, tempLines[inner].Points[ip], compareLimits))
                                        {
                                            List<PointF> newLine1 = new List<PointF>(), newLine2 = new List<PointF>();
                                            for (int ipp = 0; ipp < tempLines[inner].Points.Length; ipp++)
                                            {
                                                if (ipp <= ip)
                                                    newLine1.Add(tempLines[inner].Points[ipp]);
                                                if (ipp >= ip)
                                                    newLine2.Add(tempLines[inner].Points[ipp]);
                                            }

                                            // First half keeps the old Stp node and StpNext, with
                                            // Points[ip - 1] next to the cut.
                                            PLine line1 = new PLine()
                                            {
                                                ID = lineIDIndex++,
                                                OldID = tempLines[inner].OldID,
                                                Stp = tempLines[inner].Stp,
                                                Edp = dot.ID,
                                                StpNext = tempLines[inner].StpNext,
                                                EdpNext = tempLines[inner].Points[ip - 1],
                                                Points = newLine1.ToArray()
                                            };

                                            // Second half starts at the cut with Points[ip + 1]
                                            // next to it.
                                            PLine line2 = new PLine()
                                            {
                                                ID = lineIDIndex++,
                                                OldID = tempLines[inner].OldID,
                                                Stp = dot.ID,
                                                Edp = tempLines[inner].Edp,
                                                StpNext = tempLines[inner].Points[ip + 1],
                                                EdpNext = tempLines[inner].EdpNext,
                                                Points = newLine2.ToArray()
                                            };

                                            // Swap the old piece's ID at its end nodes.
                                            PDot tmpdot = this._pdots[tempLines[inner].Stp];
                                            if (tmpdot.Lines.Contains(tempLines[inner].ID))
                                                tmpdot.Lines.Remove(tempLines[inner].ID);
                                            tmpdot.Lines.Add(line1.ID);
                                            this._pdots[tempLines[inner].Stp] = tmpdot;

                                            tmpdot = this._pdots[tempLines[inner].Edp];
                                            if (tmpdot.Lines.Contains(tempLines[inner].ID))
                                                tmpdot.Lines.Remove(tempLines[inner].ID);
                                            tmpdot.Lines.Add(line2.ID);
                                            this._pdots[tempLines[inner].Edp] = tmpdot;

                                            // The crossing node lists both halves without repeats;
                                            // it can gain two more when the second pass is cut.
                                            if (!dot.Lines.Contains(line1.ID))
                                                dot.Lines.Add(line1.ID);
                                            if (!dot.Lines.Contains(line2.ID))
                                                dot.Lines.Add(line2.ID);

                                            // Replace the piece in tempLines, leaving the second
                                            // half at inner + 1 for the next step.
                                            tempLines.Insert(inner + 1, line1);
                                            tempLines.Insert(inner + 2, line2);
                                            tempLines.RemoveAt(inner);

                                            // The first cut at a new node adds it; a later cut at
                                            // the same node updates it.
                                            if (!this._pdots.ContainsKey(dot.ID))
                                                this._pdots.Add(dot.ID, dot);
                                            else
                                                this._pdots[dot.ID] = dot;

                                            // Ends only the segment walk; the scan of tempLines
                                            // goes on.
                                            break;
                                        }

                                        // Segment case: the point lies strictly inside a segment.
                                        if (MouseControls.CatchLine(tempLines[inner].Points[ip - 1], tempLines[inner].Points[ip], dot.Pt, compareLimits))
                                        {
                                            // A point on a vertex of this segment is left to the
                                            // vertex case or the piece ends, which is also what
                                            // stops a piece starting at the node from being cut
                                            // there again.
                                            if (StaticClasses.Equals2(dot.Pt, tempLines[inner].Points[ip - 1], compareLimits)
                                                || StaticClasses.Equals2(dot.Pt, tempLines[inner].Points[ip], compareLimits))
                                                continue;

                                            // Both halves get the crossing point.
                                            List<PointF> newLine1 = new List<PointF>();
                                            List<PointF> newLine2 = new List<PointF>();
                                            newLine2.Add(dot.Pt);

                                            for (int ipp = 0; ipp < tempLines[inner].Points.Length; ipp++)
                                            {
                                                if (ipp < ip)
                                                    newLine1.Add(tempLines[inner].Points[ipp]);
                                                if (ipp >= ip)
                                                    newLine2.Add(tempLines[inner].Points[ipp]);
                                            }
                                            newLine1.Add(dot.Pt);

                                            // First half ends at the crossing, with Points[ip - 1]
                                            // as its neighbour there.
                                            PLine line1 = new PLine()
                                            {
                                                ID = lineIDIndex++,
                                                OldID = tempLines[inner].OldID,
                                                Stp = tempLines[inner].Stp,
                                                Edp = dot.ID,
                                                StpNext = tempLines[inner].StpNext,
                                                EdpNext = tempLines[inner].Points[ip - 1],
                                                Points = newLine1.ToArray()
                                            };

                                            // Second half starts at the crossing, with Points[ip]
                                            // as its neighbour.
                                            PLine line2 = new PLine()
                                            {
                                                ID = lineIDIndex++,
                                                OldID = tempLines[inner].OldID,
                                                Stp = dot.ID,
                                                Edp = tempLines[inner].Edp,
                                                StpNext = tempLines[inner].Points[ip],
                                                EdpNext = tempLines[inner].EdpNext,
                                                Points = newLine2.ToArray()
                                            };

                                            // Swap the old piece's ID at its end nodes.
                                            PDot tmpdot = this._pdots[tempLines[inner].Stp];
                                            if (tmpdot.Lines.Contains(tempLines[inner].ID))
                                                tmpdot.Lines.Remove(tempLines[inner].ID);
                                            tmpdot.Lines.Add(line1.ID);
                                            this._pdots[tempLines[inner].Stp] = tmpdot;

                                            tmpdot = this._pdots[tempLines[inner].Edp];
                                            if (tmpdot.Lines.Contains(tempLines[inner].ID))
                                                tmpdot.Lines.Remove(tempLines[inner].ID);
                                            tmpdot.Lines.Add(line2.ID);
                                            this._pdots[tempLines[inner].Edp] = tmpdot;

                                            if (!dot.Lines.Contains(line1.ID))
                                                dot.Lines.Add(line1.ID);
                                            if (!dot.Lines.Contains(line2.ID))
                                                dot.Lines.Add(line2.ID);

                                            // Replace the piece in tempLines.
                                            tempLines.Insert(inner + 1, line1);
                                            tempLines.Insert(inner + 2, line2);
                                            tempLines.RemoveAt(inner);

                                            // Add or update the crossing node.
                                            if (!this._pdots.ContainsKey(dot.ID))
                                                this._pdots.Add(dot.ID, dot);
                                            else
                                                this._pdots[dot.ID] = dot;
                                            break;
                                        }
                                    }
                                }
                            }

                        // Backward over the earlier edges, as in the other cases.
                        for (int index = pdefined.Count - 1; index >= 0; index--)
                        {
                            linesGot.Clear();
                            linesGot.Add(pdefined[index]);
                            // Skip earlier edges whose part key has left _partsList.
                            if (!this._partsList.ContainsKey(pdefined[index].OldID))
                                continue;
                            switch (this._partsList[pdefined[index].OldID].PartsKind)
                            {
                                // The earlier edge is also a polyline piece.
                                case Kind.polyline:
                                    #region polyline相交
                                    // Crossings of the earlier piece's Points with the whole
                                    // current polyline's Points.
                                    var intersections = UiMath.PolyLineIntersectPoint(pdefined[index].Points, _partsList[cid].Points, 0.0001f);
                                    if (intersections == null)
                                    {
                                        break;
                                    }

                                    for (int intersectioncid = 0; intersectioncid < intersections.Length; intersectioncid++)
                                    {
                                        int pid = -1;
                                        // Backward over the earlier piece's parts with no break,
                                        // as in the other polyline scans; the last match or cut
                                        // sets pid.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // A crossing at a piece end reuses that node.
                                            if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                                pid = linesGot[lineNO].Stp;
                                            else
                                                if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                                    pid = linesGot[lineNO].Edp;
                                                else
                                                {
                                                    //打断
                                                    if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                        this._linesBreak.Add(linesGot[lineNO].OldID);

                                                    // Node for a possible cut; it takes an ID whether or
                                                    // not it is stored.
                                                    PDot dot = new PDot()
                                                    {
                                                        ID = pointIDIndex++,
                                                        Pt = intersections[intersectioncid],
                                                        Lines = new List<int>(),
                                                    };

                                                    // Walk the earlier piece's segments.
                                                    for (int ip = 1; ip < linesGot[lineNO].Points.Length; ip++)
                                                    {
                                                        // Vertex case on the earlier polyline.
                                                        if (ip < linesGot[lineNO].Points.Length - 1 && StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip], compareLimits))
                                                        {
                                                            List<PointF> newLine1 = new List<PointF>();
                                                            List<PointF> newLine2 = new List<PointF>();
                                                            for (int ipp = 0; ipp < linesGot[lineNO].Points.Length; ipp++)
                                                            {
                                                                if (ipp <= ip)
                                                                    newLine1.Add(linesGot[lineNO].Points[ipp]);
                                                                if (ipp >= ip)
                                                                    newLine2.Add(linesGot[lineNO].Points[ipp]);
                                                            }

                                                            // First half, ending at the cut vertex.
                                                            PLine line1 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = linesGot[lineNO].Stp,
                                                                Edp = dot.ID,
                                                                StpNext = linesGot[lineNO].StpNext,
                                                                EdpNext = linesGot[lineNO].Points[ip - 1],
                                                                Points = newLine1.ToArray()
                                                            };

                                                            // Second half, starting at the cut vertex.
                                                            PLine line2 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = dot.ID,
                                                                Edp = linesGot[lineNO].Edp,
                                                                StpNext = linesGot[lineNO].Points[ip + 1],
                                                                EdpNext = linesGot[lineNO].EdpNext,
                                                                Points = newLine2.ToArray()
                                                            };

                                                            // Swap the old piece's ID at its end nodes.
                                                            PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line1.ID);
                                                            this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                            tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line2.ID);
                                                            this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                            if (!dot.Lines.Contains(line1.ID))
                                                                dot.Lines.Add(line1.ID);
                                                            if (!dot.Lines.Contains(line2.ID))
                                                                dot.Lines.Add(line2.ID);

                                                            // Replace the piece in linesGot.
                                                            linesGot.Insert(lineNO + 1, line1);
                                                            linesGot.Insert(lineNO + 2, line2);
                                                            linesGot.RemoveAt(lineNO);

                                                            if (!this._pdots.ContainsKey(dot.ID))
                                                                this._pdots.Add(dot.ID, dot);
                                                            else
                                                                this._pdots[dot.ID] = dot;

                                                            // pid is the new node.
                                                            pid = dot.ID;
                                                            break;
                                                        }

                                                        // Segment case on the earlier polyline.
                                                        if (MouseControls.CatchLine(linesGot[lineNO].Points[ip - 1], linesGot[lineNO].Points[ip], dot.Pt, compareLimits))
                                                        {
                                                            // Points on either vertex are left to the vertex
                                                            // case.
                                                            if (StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip - 1], compareLimits)
                                                                || StaticClasses.Equals2(dot.Pt, linesGot[lineNO].Points[ip], compareLimits))
                                                                continue;

                                                            // Both halves get the crossing point.
                                                            List<PointF> newLine1 = new List<PointF>();
                                                            List<PointF> newLine2 = new List<PointF>();
                                                            newLine2.Add(dot.Pt);

                                                            for (int ipp = 0; ipp < linesGot[lineNO].Points.Length; ipp++)
                                                            {
                                                                if (ipp < ip)
                                                                    newLine1.Add(linesGot[lineNO].Points[ipp]);
                                                                if (ipp >= ip)
                                                                    newLine2.Add(linesGot[lineNO].Points[ipp]);
                                                            }
                                                            newLine1.Add(dot.Pt);

                                                            // First half, ending at the crossing.
                                                            PLine line1 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = linesGot[lineNO].Stp,
                                                                Edp = dot.ID,
                                                                StpNext = linesGot[lineNO].StpNext,
                                                                EdpNext = linesGot[lineNO].Points[ip - 1],
                                                                Points = newLine1.ToArray()
                                                            };

                                                            // Second half, starting at the crossing with
                                                            // Points[ip] next to it.
                                                            PLine line2 = new PLine()
                                                            {
                                                                ID = lineIDIndex++,
                                                                OldID = linesGot[lineNO].OldID,
                                                                Stp = dot.ID,
                                                                Edp = linesGot[lineNO].Edp,
                                                                StpNext = linesGot[lineNO].Points[ip],
                                                                EdpNext = linesGot[lineNO].EdpNext,
                                                                Points = newLine2.ToArray()
                                                            };

                                                            // Swap the old piece's ID at its end nodes.
                                                            PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line1.ID);
                                                            this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                            tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                            if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                                tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                            tmpdot.Lines.Add(line2.ID);
                                                            this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                            if (!dot.Lines.Contains(line1.ID))
                                                                dot.Lines.Add(line1.ID);
                                                            if (!dot.Lines.Contains(line2.ID))
                                                                dot.Lines.Add(line2.ID);

                                                            // Replace the piece in linesGot.
                                                            linesGot.Insert(lineNO + 1, line1);
                                                            linesGot.Insert(lineNO + 2, line2);
                                                            linesGot.RemoveAt(lineNO);

                                                            if (!this._pdots.ContainsKey(dot.ID))
                                                                this._pdots.Add(dot.ID, dot);
                                                            else
                                                                this._pdots[dot.ID] = dot;

                                                            pid = dot.ID;
                                                            break;
                                                        }
                                                    }
                                                }
                                        }

                                        // No node on the earlier polyline for this point.
                                        if (pid == -1)
                                            continue;

                                        // This scan has no break: for each point every current
                                        // piece is tried, from last to first, and a piece can be
                                        // joined at an end or cut inside.
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Current piece's Stp node is at the point.
                                            if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                // The Stp node is merged into pid when they differ.
                                                if (tempLines[id].Stp != pid)
                                                {
                                                    // oldpid is folded into pid in _pdots, tempLines,
                                                    // pdefined and linesGot, then removed.
                                                    int oldpid = tempLines[id].Stp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                            }
                                            else if (StaticClasses.Equals2(intersections[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Current piece's Edp node is at the point: same
                                                // join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node.
                                                    int oldpid = tempLines[id].Edp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                            }
                                            else
                                            {
                                                // A piece with neither end at the point. cid goes to
                                                // _linesBreak as soon as this branch is entered, and
                                                // the piece is cut only if one of its segments holds
                                                // the point.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                PDot dot1, dot;
                                                // Shared node from the earlier polyline.
                                                dot1 = this._pdots[pid];

                                                // Walk the current piece's segments.
                                                for (int ip = 1; ip < tempLines[id].Points.Length; ip++)
                                                {
                                                    // Vertex case on the current piece.
                                                    if (ip < tempLines[id].Points.Length - 1 && StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip], compareLimits))
                                                    {
                                                        List<PointF> newLine1 = new List<PointF>(), newLine2 = new List<PointF>();
                                                        for (int ipp = 0; ipp < tempLines[id].Points.Length; ipp++)
                                                        {
                                                            if (ipp <= ip)
                                                                newLine1.Add(tempLines[id].Points[ipp]);
                                                            if (ipp >= ip)
                                                                newLine2.Add(tempLines[id].Points[ipp]);
                                                        }

                                                        // First half ends at the shared node, with Points[ip
                                                        // - 1] next to it.
                                                        PLine line1 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = tempLines[id].Stp,
                                                            Edp = dot1.ID,
                                                            StpNext = tempLines[id].StpNext,
                                                            EdpNext = tempLines[id].Points[ip - 1],
                                                            Points = newLine1.ToArray()
                                                        };

                                                        // Second half starts at the shared node, with
                                                        // Points[ip + 1] next to it.
                                                        PLine line2 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = dot1.ID,
                                                            Edp = tempLines[id].Edp,
                                                            StpNext = tempLines[id].Points[ip + 1],
                                                            EdpNext = tempLines[id].EdpNext,
                                                            Points = newLine2.ToArray()
                                                        };

                                                        // Swap the old piece's ID at its end nodes.
                                                        dot = this._pdots[tempLines[id].Stp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line1.ID);
                                                        this._pdots[tempLines[id].Stp] = dot;

                                                        dot = this._pdots[tempLines[id].Edp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line2.ID);
                                                        this._pdots[tempLines[id].Edp] = dot;

                                                        // pid gains both halves without repeats.
                                                        if (!dot1.Lines.Contains(line1.ID))
                                                            dot1.Lines.Add(line1.ID);
                                                        if (!dot1.Lines.Contains(line2.ID))
                                                            dot1.Lines.Add(line2.ID);

                                                        // Replace the piece in tempLines; lower entries,
                                                        // still to be scanned, keep their places.
                                                        tempLines.Insert(id + 1, line1);
                                                        tempLines.Insert(id + 2, line2);
                                                        tempLines.RemoveAt(id);

                                                        // Store the changed node.
                                                        this._pdots[pid] = dot1;

                                                        // Ends the segment walk; the tempLines scan goes on.
                                                        break;
                                                    }

                                                    // Segment case on the current piece.
                                                    if (MouseControls.CatchLine(tempLines[id].Points[ip - 1], tempLines[id].Points[ip], dot1.Pt, compareLimits))
                                                    {
                                                        // Points on a vertex of the segment are left to the
                                                        // vertex case.
                                                        if (StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip - 1], compareLimits)
                                                            || StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip], compareLimits))
                                                            continue;

                                                        // Both halves get the shared point.
                                                        List<PointF> newLine1 = new List<PointF>();
                                                        List<PointF> newLine2 = new List<PointF>();
                                                        newLine2.Add(dot1.Pt);

                                                        for (int ipp = 0; ipp < tempLines[id].Points.Length; ipp++)
                                                        {
                                                            if (ipp < ip)
                                                                newLine1.Add(tempLines[id].Points[ipp]);
                                                            if (ipp >= ip)
                                                                newLine2.Add(tempLines[id].Points[ipp]);
                                                        }
                                                        newLine1.Add(dot1.Pt);

                                                        // First half ending at pid.
                                                        PLine line1 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = tempLines[id].Stp,
                                                            Edp = dot1.ID,
                                                            StpNext = tempLines[id].StpNext,
                                                            EdpNext = tempLines[id].Points[ip - 1],
                                                            Points = newLine1.ToArray()
                                                        };


                                                        // Second half starting at pid, with Points[ip] next
                                                        // to it.
                                                        PLine line2 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = dot1.ID,
                                                            Edp = tempLines[id].Edp,
                                                            StpNext = tempLines[id].Points[ip],
                                                            EdpNext = tempLines[id].EdpNext,
                                                            Points = newLine2.ToArray()
                                                        };

                                                        // Swap the old piece's ID at its end nodes.
                                                        dot = this._pdots[tempLines[id].Stp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line1.ID);
                                                        this._pdots[tempLines[id].Stp] = dot;

                                                        dot = this._pdots[tempLines[id].Edp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line2.ID);
                                                        this._pdots[tempLines[id].Edp] = dot;

                                                        // pid gains both halves.
                                                        if (!dot1.Lines.Contains(line1.ID))
                                                            dot1.Lines.Add(line1.ID);
                                                        if (!dot1.Lines.Contains(line2.ID))
                                                            dot1.Lines.Add(line2.ID);

                                                        // Replace the piece in tempLines.
                                                        tempLines.Insert(id + 1, line1);
                                                        tempLines.Insert(id + 2, line2);
                                                        tempLines.RemoveAt(id);

                                                        this._pdots[pid] = dot1;

                                                        // Ends the segment walk only.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Replace the earlier polyline edge with its pieces.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                                // The earlier edge is a straight line piece, and the current part
                                // is a polyline.
                                case Kind.line:
                                    #region polyline与line相交
                                    // Crossings of the line piece, at its current node positions,
                                    // with the whole current polyline. The tolerance passed here
                                    // is compareLimits, 0.05, not 0.0001.
                                    var intersections2 = UiMath.LineIntersectPolyLinePoint(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[cid].Points, compareLimits);
                                    if (intersections2 == null)
                                    {
                                        break;
                                    }

                                    // Each crossing gets a node on the line, then meets the
                                    // polyline pieces.
                                    for (int intersectioncid = 0; intersectioncid < intersections2.Length; intersectioncid++)
                                    {
                                        // -1 until a line piece gives a node.
                                        int pid = -1;
                                        // Backward over the line pieces, stopping at the first
                                        // that matches or is cut.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // Reuse a matching Stp node.
                                            if (StaticClasses.Equals2(intersections2[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Stp;
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(intersections2[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Edp;
                                                break;
                                            }
                                            // The point is inside this line piece: cut it.
                                            if (MouseControls.CatchLine(this._pdots[linesGot[lineNO].Stp].Pt, _pdots[linesGot[lineNO].Edp].Pt, intersections2[intersectioncid], compareLimits))
                                            {
                                                //打断
                                                if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                    this._linesBreak.Add(linesGot[lineNO].OldID);

                                                // New node at the cut.
                                                PDot dot = new PDot()
                                                {
                                                    ID = pointIDIndex++,
                                                    Pt = intersections2[intersectioncid],
                                                    Lines = new List<int>(),
                                                };

                                                // Straight half to the cut, with the opposite ends
                                                // as neighbour points.
                                                PLine line1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = linesGot[lineNO].Stp,
                                                    Edp = dot.ID,
                                                    StpNext = intersections2[intersectioncid],
                                                    EdpNext = this._pdots[linesGot[lineNO].Stp].Pt
                                                };

                                                // Straight half from the cut.
                                                PLine line2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = dot.ID,
                                                    Edp = linesGot[lineNO].Edp,
                                                    StpNext = this._pdots[linesGot[lineNO].Edp].Pt,
                                                    EdpNext = intersections2[intersectioncid],
                                                };

                                                // Swap the old piece's ID at its end nodes.
                                                PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line1.ID);
                                                this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line2.ID);
                                                this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                // The cut node lists both halves.
                                                dot.Lines.Add(line1.ID);
                                                dot.Lines.Add(line2.ID);

                                                // Replace the line piece in linesGot.
                                                linesGot.Insert(lineNO + 1, line1);
                                                linesGot.Insert(lineNO + 2, line2);
                                                linesGot.RemoveAt(lineNO);

                                                // Store the new node.
                                                this._pdots.Add(dot.ID, dot);
                                                pid = dot.ID;
                                                break;
                                            }
                                        }

                                        // No node on the line: leave the polyline pieces alone.
                                        if (pid == -1)
                                            continue;

                                        //看pdefined所有线段是否有要打断的
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Every polyline piece is tried in turn, as there is
                                            // no break in this scan.
                                            if (StaticClasses.Equals2(intersections2[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                // Merge the Stp node into pid when they differ.
                                                if (tempLines[id].Stp != pid)
                                                {
                                                    // oldpid is the Stp node folded into pid.
                                                    int oldpid = tempLines[id].Stp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                            }
                                            else if (StaticClasses.Equals2(intersections2[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Polyline piece's Edp node at the point: same join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node.
                                                    int oldpid = tempLines[id].Edp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                            }
                                            else
                                            {
                                                // Neither end is at the point: record cid and try to
                                                // cut the piece.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                PDot dot1, dot;
                                                // Shared node from the line piece.
                                                dot1 = this._pdots[pid];

                                                // Walk the polyline piece's segments.
                                                for (int ip = 1; ip < tempLines[id].Points.Length; ip++)
                                                {
                                                    // Vertex case.
                                                    if (ip < tempLines[id].Points.Length - 1 && StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip], compareLimits))
                                                    {
                                                        List<PointF> newLine1 = new List<PointF>(), newLine2 = new List<PointF>();
                                                        for (int ipp = 0; ipp < tempLines[id].Points.Length; ipp++)
                                                        {
                                                            if (ipp <= ip)
                                                                newLine1.Add(tempLines[id].Points[ipp]);
                                                            if (ipp >= ip)
                                                                newLine2.Add(tempLines[id].Points[ipp]);
                                                        }

                                                        // First half ending at pid.
                                                        PLine line1 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = tempLines[id].Stp,
                                                            Edp = dot1.ID,
                                                            StpNext = tempLines[id].StpNext,
                                                            EdpNext = tempLines[id].Points[ip - 1],
                                                            Points = newLine1.ToArray()
                                                        };

                                                        // Second half starting at pid.
                                                        PLine line2 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = dot1.ID,
                                                            Edp = tempLines[id].Edp,
                                                            StpNext = tempLines[id].Points[ip + 1],
                                                            EdpNext = tempLines[id].EdpNext,
                                                            Points = newLine2.ToArray()
                                                        };

                                                        // Swap the old piece's ID at its end nodes.
                                                        dot = this._pdots[tempLines[id].Stp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line1.ID);
                                                        this._pdots[tempLines[id].Stp] = dot;

                                                        dot = this._pdots[tempLines[id].Edp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line2.ID);
                                                        this._pdots[tempLines[id].Edp] = dot;


                                                        // pid gains both halves.
                                                        if (!dot1.Lines.Contains(line1.ID))
                                                            dot1.Lines.Add(line1.ID);
                                                        if (!dot1.Lines.Contains(line2.ID))
                                                            dot1.Lines.Add(line2.ID);

                                                        // Replace the piece in tempLines.
                                                        tempLines.Insert(id + 1, line1);
                                                        tempLines.Insert(id + 2, line2);
                                                        tempLines.RemoveAt(id);

                                                        // Store the changed node.
                                                        this._pdots[pid] = dot1;

                                                        break;
                                                    }

                                                    // Segment case.
                                                    if (MouseControls.CatchLine(tempLines[id].Points[ip - 1], tempLines[id].Points[ip], dot1.Pt, compareLimits))
                                                    {
                                                        // Points on a vertex are left to the vertex case.
                                                        if (StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip - 1], compareLimits)
                                                            || StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip], compareLimits))
                                                            continue;

                                                        // Both halves get the shared point.
                                                        List<PointF> newLine1 = new List<PointF>();
                                                        List<PointF> newLine2 = new List<PointF>();
                                                        newLine2.Add(dot1.Pt);

                                                        for (int ipp = 0; ipp < tempLines[id].Points.Length; ipp++)
                                                        {
                                                            if (ipp < ip)
                                                                newLine1.Add(tempLines[id].Points[ipp]);
                                                            if (ipp >= ip)
                                                                newLine2.Add(tempLines[id].Points[ipp]);
                                                        }
                                                        newLine1.Add(dot1.Pt);

                                                        // First half ending at pid.
                                                        PLine line1 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = tempLines[id].Stp,
                                                            Edp = dot1.ID,
                                                            StpNext = tempLines[id].StpNext,
                                                            EdpNext = tempLines[id].Points[ip - 1],
                                                            Points = newLine1.ToArray()
                                                        };


                                                        // Second half starting at pid.
                                                        PLine line2 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = dot1.ID,
                                                            Edp = tempLines[id].Edp,
                                                            StpNext = tempLines[id].Points[ip],
                                                            EdpNext = tempLines[id].EdpNext,
                                                            Points = newLine2.ToArray()
                                                        };

                                                        // Swap the old piece's ID at its end nodes.
                                                        dot = this._pdots[tempLines[id].Stp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line1.ID);
                                                        this._pdots[tempLines[id].Stp] = dot;

                                                        dot = this._pdots[tempLines[id].Edp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line2.ID);
                                                        this._pdots[tempLines[id].Edp] = dot;

                                                        if (!dot1.Lines.Contains(line1.ID))
                                                            dot1.Lines.Add(line1.ID);
                                                        if (!dot1.Lines.Contains(line2.ID))
                                                            dot1.Lines.Add(line2.ID);

                                                        // Replace the piece in tempLines.
                                                        tempLines.Insert(id + 1, line1);
                                                        tempLines.Insert(id + 2, line2);
                                                        tempLines.RemoveAt(id);

                                                        // Store the changed node.
                                                        this._pdots[pid] = dot1;

                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Replace the line edge with its pieces.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                                // The earlier edge is an arc piece, and the current part is a
                                // polyline.
                                case Kind.arc:
                                    #region polyline与弧线相交
                                    // Crossings of the arc piece, given by its node positions and
                                    // its part's Ctp and R, with the current polyline's Points.
                                    var intersections4 = UiMath.ArcIntersectPolyLinePoint(_pdots[pdefined[index].Stp].Pt, _pdots[pdefined[index].Edp].Pt, _partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].R, _partsList[cid].Points, 0.0001f);
                                    if (intersections4 == null)
                                    {
                                        break;
                                    }

                                    for (int intersectioncid = 0; intersectioncid < intersections4.Length; intersectioncid++)
                                    {
                                        int pid = -1;
                                        // Backward over the arc pieces, stopping at the first that
                                        // matches or is cut.
                                        for (int lineNO = linesGot.Count - 1; lineNO >= 0; lineNO--)
                                        {
                                            // Reuse a matching Stp node.
                                            if (StaticClasses.Equals2(intersections4[intersectioncid], this._pdots[linesGot[lineNO].Stp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Stp;
                                                break;
                                            }
                                            else if (StaticClasses.Equals2(intersections4[intersectioncid], this._pdots[linesGot[lineNO].Edp].Pt, compareLimits))
                                            {
                                                pid = linesGot[lineNO].Edp;
                                                break;
                                            }
                                            // The point is inside this arc piece by CatchSLArc
                                            // with IsItLargeArc: cut it.
                                            if (MouseControls.CatchSLArc(this._pdots[linesGot[lineNO].Edp].Pt, _pdots[linesGot[lineNO].Stp].Pt, _partsList[linesGot[lineNO].OldID].Ctp,
                                                intersections4[intersectioncid], UiMath.IsItLargeArc(_partsList[linesGot[lineNO].OldID].Ctp, _pdots[linesGot[lineNO].Stp].Pt, _pdots[linesGot[lineNO].Edp].Pt, _partsList[linesGot[lineNO].OldID].IsLagArc),
                                    _partsList[linesGot[lineNO].OldID].R, compareLimits))
                                            {
                                                //打断
                                                if (!this._linesBreak.Contains(linesGot[lineNO].OldID))
                                                    this._linesBreak.Add(linesGot[lineNO].OldID);

                                                // New node at the cut.
                                                PDot dot = new PDot()
                                                {
                                                    ID = pointIDIndex++,
                                                    Pt = intersections4[intersectioncid],
                                                    Lines = new List<int>(),
                                                };
                                                // Sample the arc from the piece's Stp angle to the
                                                // cut for the first half's neighbour points.
                                                PointF[] poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[pdefined[index].OldID].R, UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, _pdots[linesGot[lineNO].Stp].Pt),
                                UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, dot.Pt), _partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].IsLagArc);
                                                // First arc half, without Points.
                                                PLine line1 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = linesGot[lineNO].Stp,
                                                    Edp = dot.ID,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2]
                                                };

                                                // Sample from the cut to the piece's Edp angle for
                                                // the second half.
                                                poly = SLDrawExp.GetPolyFromArc(searchPointsNumber, _partsList[pdefined[index].OldID].R, UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, dot.Pt), UiMath.PointAngle(_partsList[pdefined[index].OldID].Ctp, _pdots[linesGot[lineNO].Edp].Pt), _partsList[pdefined[index].OldID].Ctp, _partsList[pdefined[index].OldID].IsLagArc);
                                                PLine line2 = new PLine()
                                                {
                                                    ID = lineIDIndex++,
                                                    OldID = linesGot[lineNO].OldID,
                                                    Stp = dot.ID,
                                                    Edp = linesGot[lineNO].Edp,
                                                    StpNext = poly[1],
                                                    EdpNext = poly[poly.Length - 2]
                                                };

                                                // Swap the old piece's ID at its end nodes.
                                                PDot tmpdot = this._pdots[linesGot[lineNO].Stp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line1.ID);
                                                this._pdots[linesGot[lineNO].Stp] = tmpdot;

                                                tmpdot = this._pdots[linesGot[lineNO].Edp];
                                                if (tmpdot.Lines.Contains(linesGot[lineNO].ID))
                                                    tmpdot.Lines.Remove(linesGot[lineNO].ID);
                                                tmpdot.Lines.Add(line2.ID);
                                                this._pdots[linesGot[lineNO].Edp] = tmpdot;

                                                // The cut node lists both arc halves.
                                                dot.Lines.Add(line1.ID);
                                                dot.Lines.Add(line2.ID);

                                                // Replace the arc piece in linesGot.
                                                linesGot.Insert(lineNO + 1, line1);
                                                linesGot.Insert(lineNO + 2, line2);
                                                linesGot.RemoveAt(lineNO);

                                                // Store the new node.
                                                this._pdots.Add(dot.ID, dot);

                                                pid = dot.ID;
                                                break;
                                            }
                                        }

                                        // No node on the arc: nothing to place.
                                        if (pid == -1)
                                            continue;

                                        //看pdefined所有线段是否有要打断的
                                        for (int id = tempLines.Count - 1; id >= 0; id--)
                                        {
                                            // Every polyline piece is tried, with no break.
                                            if (StaticClasses.Equals2(intersections4[intersectioncid], this._pdots[tempLines[id].Stp].Pt, compareLimits))
                                            {
                                                // Merge the Stp node into pid when they differ.
                                                if (tempLines[id].Stp != pid)
                                                {
                                                    // oldpid is folded into pid across all lists, then
                                                    // removed.
                                                    int oldpid = tempLines[id].Stp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                            }
                                            else if (StaticClasses.Equals2(intersections4[intersectioncid], this._pdots[tempLines[id].Edp].Pt, compareLimits))
                                            {
                                                // Polyline piece's Edp node at the point: same join.
                                                if (!this._pdots.ContainsKey(tempLines[id].Edp))
                                                {
                                                    PLine l = tempLines[id];
                                                    l.Edp = pid;
                                                    tempLines[id] = l;
                                                }
                                                else if (tempLines[id].Edp != pid)
                                                {
                                                    // oldpid is the Edp node.
                                                    int oldpid = tempLines[id].Edp;
                                                    for (int lid = 0; lid < this._pdots[oldpid].Lines.Count; lid++)
                                                        if (!this._pdots[pid].Lines.Contains(this._pdots[oldpid].Lines[lid]))
                                                            this._pdots[pid].Lines.Add(this._pdots[oldpid].Lines[lid]);

                                                    for (int lid = 0; lid < tempLines.Count; lid++)
                                                    {
                                                        if (tempLines[lid].Stp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Stp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                        if (tempLines[lid].Edp == oldpid)
                                                        {
                                                            PLine l = tempLines[lid];
                                                            l.Edp = pid;
                                                            tempLines[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < pdefined.Count; lid++)
                                                    {
                                                        if (pdefined[lid].Stp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Stp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                        if (pdefined[lid].Edp == oldpid)
                                                        {
                                                            PLine l = pdefined[lid];
                                                            l.Edp = pid;
                                                            pdefined[lid] = l;
                                                        }
                                                    }

                                                    for (int lid = 0; lid < linesGot.Count; lid++)
                                                    {
                                                        if (linesGot[lid].Stp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Stp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                        if (linesGot[lid].Edp == oldpid)
                                                        {
                                                            PLine l = linesGot[lid];
                                                            l.Edp = pid;
                                                            linesGot[lid] = l;
                                                        }
                                                    }

                                                    // Remove the merged node.
                                                    this._pdots.Remove(oldpid);
                                                }
                                            }
                                            else
                                            {
                                                // Neither end is at the point: record cid and try to
                                                // cut the piece.
                                                if (!this._linesBreak.Contains(cid))
                                                    this._linesBreak.Add(cid);

                                                // Shared node from the arc piece.
                                                PDot dot1 = this._pdots[pid];

                                                // Walk the polyline piece's segments.
                                                for (int ip = 1; ip < tempLines[id].Points.Length; ip++)
                                                {
                                                    // Vertex case.
                                                    if (ip < tempLines[id].Points.Length - 1 && StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip], compareLimits))
                                                    {
                                                        List<PointF> newLine1 = new List<PointF>(), newLine2 = new List<PointF>();
                                                        for (int ipp = 0; ipp < tempLines[id].Points.Length; ipp++)
                                                        {
                                                            if (ipp <= ip)
                                                                newLine1.Add(tempLines[id].Points[ipp]);
                                                            if (ipp >= ip)
                                                                newLine2.Add(tempLines[id].Points[ipp]);
                                                        }

                                                        // First half ending at pid.
                                                        PLine line1 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = tempLines[id].Stp,
                                                            Edp = dot1.ID,
                                                            StpNext = tempLines[id].StpNext,
                                                            EdpNext = tempLines[id].Points[ip - 1],
                                                            Points = newLine1.ToArray()
                                                        };

                                                        // Second half starting at pid.
                                                        PLine line2 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = dot1.ID,
                                                            Edp = tempLines[id].Edp,
                                                            StpNext = tempLines[id].Points[ip + 1],
                                                            EdpNext = tempLines[id].EdpNext,
                                                            Points = newLine2.ToArray()
                                                        };

                                                        // Swap the old piece's ID at its end nodes.
                                                        var dot = this._pdots[tempLines[id].Stp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line1.ID);
                                                        this._pdots[tempLines[id].Stp] = dot;

                                                        dot = this._pdots[tempLines[id].Edp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line2.ID);
                                                        this._pdots[tempLines[id].Edp] = dot;

                                                        // pid gains both halves.
                                                        if (!dot1.Lines.Contains(line1.ID))
                                                            dot1.Lines.Add(line1.ID);
                                                        if (!dot1.Lines.Contains(line2.ID))
                                                            dot1.Lines.Add(line2.ID);

                                                        // Replace the piece in tempLines.
                                                        tempLines.Insert(id + 1, line1);
                                                        tempLines.Insert(id + 2, line2);
                                                        tempLines.RemoveAt(id);

                                                        // Store the changed node.
                                                        this._pdots[pid] = dot1;

                                                        break;
                                                    }

                                                    // Segment case.
                                                    if (MouseControls.CatchLine(tempLines[id].Points[ip - 1], tempLines[id].Points[ip], dot1.Pt, compareLimits))
                                                    {
                                                        // Points on a vertex are left to the vertex case.
                                                        if (StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip - 1], compareLimits)
                                                            || StaticClasses.Equals2(dot1.Pt, tempLines[id].Points[ip], compareLimits))
                                                            continue;

                                                        // Both halves get the shared point.
                                                        List<PointF> newLine1 = new List<PointF>();
                                                        List<PointF> newLine2 = new List<PointF>();
                                                        newLine2.Add(dot1.Pt);

                                                        for (int ipp = 0; ipp < tempLines[id].Points.Length; ipp++)
                                                        {
                                                            if (ipp < ip)
                                                                newLine1.Add(tempLines[id].Points[ipp]);
                                                            if (ipp >= ip)
                                                                newLine2.Add(tempLines[id].Points[ipp]);
                                                        }
                                                        newLine1.Add(dot1.Pt);

                                                        // First half ending at pid.
                                                        PLine line1 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = tempLines[id].Stp,
                                                            Edp = dot1.ID,
                                                            StpNext = tempLines[id].StpNext,
                                                            EdpNext = tempLines[id].Points[ip - 1],
                                                            Points = newLine1.ToArray()
                                                        };


                                                        // Second half starting at pid.
                                                        PLine line2 = new PLine()
                                                        {
                                                            ID = lineIDIndex++,
                                                            OldID = tempLines[id].OldID,
                                                            Stp = dot1.ID,
                                                            Edp = tempLines[id].Edp,
                                                            StpNext = tempLines[id].Points[ip],
                                                            EdpNext = tempLines[id].EdpNext,
                                                            Points = newLine2.ToArray()
                                                        };

                                                        // Swap the old piece's ID at its end nodes.
                                                        PDot dot = this._pdots[tempLines[id].Stp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line1.ID);
                                                        this._pdots[tempLines[id].Stp] = dot;

                                                        dot = this._pdots[tempLines[id].Edp];
                                                        if (dot.Lines.Contains(tempLines[id].ID))
                                                            dot.Lines.Remove(tempLines[id].ID);
                                                        dot.Lines.Add(line2.ID);
                                                        this._pdots[tempLines[id].Edp] = dot;

                                                        if (!dot1.Lines.Contains(line1.ID))
                                                            dot1.Lines.Add(line1.ID);
                                                        if (!dot1.Lines.Contains(line2.ID))
                                                            dot1.Lines.Add(line2.ID);

                                                        // Replace the piece in tempLines.
                                                        tempLines.Insert(id + 1, line1);
                                                        tempLines.Insert(id + 2, line2);
                                                        tempLines.RemoveAt(id);

                                                        // Store the changed node.
                                                        this._pdots[pid] = dot1;

                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //把原来的删了添加新线段
                                    for (int lineNO = 0; lineNO < linesGot.Count; lineNO++)
                                        pdefined.Insert(index + lineNO + 1, linesGot[lineNO]);
                                    // Replace the arc edge with its pieces.
                                    pdefined.RemoveAt(index);
                                    break;
                                #endregion
                            }
                        }
                        #endregion
                        // End of the polyline case.
                        break;
                }

                // The part's pieces, cut by every crossing found, join pdefined only now, so they
                // are tested only against later parts.
                for (int id = 0; id < tempLines.Count; id++)
                    pdefined.Add(tempLines[id]);
            }

            // EditShort gets the next unused node and edge IDs along with pdefined. pdefined is
            // passed as the list object, so any change EditShort makes to it is seen by the loop
            // below.
            EditShort(pointIDIndex, lineIDIndex, pdefined);

            // Dictionary.Add throws on a repeated key; each edge made in this method has its own
            // lineIDIndex value.
            for (int id = 0; id < pdefined.Count; id++)
                this._plines.Add(pdefined[id].ID, pdefined[id]);
            // Runs on the finished graph, after _plines is filled.
            RemovePDotLine();

            // A new dictionary with the same entries as _pdots. The Lines lists inside are the
            // same list objects, so a later change to a node's Lines shows in both.
            this._pdotsSave = new Dictionary<int, PDot>(this._pdots);
        }
    }
}
