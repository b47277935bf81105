/*
 * Builds a graph of dots and pieces from the drawing's parts. Each straight line or polyline in
 * _partsList becomes PLine pieces whose ends are PDot entries in _pdots. Pieces are cut wherever a
 * new part meets a piece of an earlier part, and wherever a polyline crosses itself. Crossing
 * points are matched to existing dots with a 0.05 tolerance, and a current-part dot found at a
 * crossing is folded into the crossing dot. temp01 holds earlier parts' pieces, temp03 the current
 * part's pieces and temp02 the pieces one earlier piece is being cut into. EditShort and
 * RemovePDotLine then run, and _pdots is copied to _pdotsSave.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// 选取实体面类（可以继承之）
    /// </summary>
    public partial class PickFaceClass
    {       
        #region 预选取时，做好一些数据准备工作
        /// <summary>
        /// 预选取时，做好一些数据准备工作：Dictionary<int, PLine> plines 
        /// </summary> 
        private void BefroePick4Web()
        {
            // Every collection this method fills starts out empty. Dot and piece IDs restart at
            // zero below, so any key left from an earlier run would make the Dictionary.Add calls
            // on _pdots and _plines throw ArgumentException. Clearing ShortLineList, _res, _resID
            // and _linesGot also drops whatever an earlier pass stored there.
            _plines.Clear();
            _pdots.Clear();
            _pdotsSave.Clear();
            _linesGot.Clear();
            ShortLineList.Clear();
            _res.Clear();
            _resID.Clear();

            // Straight parts whose GetLong result is below minLimit count as invalid and are not
            // turned into pieces. Only Kind.line parts are measured; polylines never reach this
            // test.
            float minLimit = 1.0f;
            // temp01 collects the finished pieces of every part read so far. Each new part is cut
            // against these, and its own pieces are appended only afterwards. So each pair of
            // parts is compared exactly once, from the later part's side.
            List<PLine> temp01 = new List<PLine>();            
            // lineCount and dotCount hand out PLine and PDot IDs. Every creation post-increments
            // them, so IDs are unique within one run. A dot that is created but never stored still
            // uses up its number, which can leave gaps. Both final values are passed to EditShort
            // at the end.
            int lineCount = 0;            
            int dotCount = 0;
            // limit is the tolerance handed to every Equals2 and CatchLine call below. A crossing
            // within it of an existing dot reuses that dot, and a point within it of a segment is
            // treated as lying on that segment.
            float limit = 0.05f;
            // temp02 holds the pieces that one earlier piece is cut into while the current part is
            // compared with it. It restarts as that single piece and is spliced back into temp01
            // in the piece's place afterwards.
            List<PLine> temp02 = new List<PLine>();
            // temp03 holds the pieces of the part being read. They are cut and re-linked against
            // earlier pieces, then copied onto the end of temp01 once that part is done.
            List<PLine> temp03 = new List<PLine>();
            // RemoveZero runs before _partsList is enumerated, so the loop sees the parts as that
            // call leaves them.
            RemoveZero();
            // Parts are handled in dictionary enumeration order. Only Kind.line and Kind.polyline
            // produce pieces; a part of any other kind matches no case and adds nothing, because
            // temp03 stays empty.
            foreach (KeyValuePair<int, Parts> part in _partsList)
            {
                int id = part.Key;
                // Clearing per part keeps pieces from leaking between parts. A part skipped with
                // continue leaves temp03 empty, so nothing of it reaches temp01.
                temp03.Clear();
                switch (part.Value.PartsKind)
                {
                    case Kind.line:
                        // A straight part with identical start and end produces nothing at all. It
                        // gets no dots and no piece, and it is not put in ShortLineList either.
                        if (_partsList[id].Stp != _partsList[id].Edp)
                        {
                            // Worked case: a part whose GetLong result is 0.5 goes to
                            // ShortLineList. One at exactly 1.0 is kept, because the comparison
                            // with minLimit is strict.
                            float long01 = (float)UiMath.GetLong(_partsList[id].Stp, _partsList[id].Edp);
                            // 极短线段作为无效线段
                            if (long01 < minLimit)
                            {
                                // continue moves on to the next part before anything is added to
                                // _pdots or temp03. The short line therefore leaves no trace in
                                // the graph; it appears only in ShortLineList.
                                ShortLineList.Add(_partsList[id]);
                                continue;
                            }

                            // Each end of a new straight line gets its own fresh dot, even when an
                            // earlier piece already ends at the same place. Such duplicates are
                            // folded together later, and only when a crossing found below lands on
                            // them.
                            PDot p01 = new PDot(){ ID = dotCount++, Pt = _partsList[id].Stp, Lines = new List<int>() };
                            PDot p02 = new PDot() { ID = dotCount++, Pt = _partsList[id].Edp, Lines = new List<int>() };
                            // StpNext and EdpNext store, for each end, the next point met when
                            // walking into the piece from that end. On a straight piece that is
                            // simply the opposite end: a line from (0,0) to (10,0) gets StpNext
                            // (10,0) and EdpNext (0,0). Points is left unset for straight pieces.
                            PLine line01 = new PLine() { ID = lineCount++, OldID = id, Stp = p01.ID, Edp = p02.ID,
                                StpNext = _partsList[id].Edp, EdpNext = _partsList[id].Stp };
                            // The link is kept in both directions: a piece names its end dots
                            // through Stp and Edp, and each dot lists in Lines the IDs of the
                            // pieces that end at it. Every cut below updates both sides.
                            p01.Lines.Add(line01.ID);
                            p02.Lines.Add(line01.ID);
                            temp03.Add(line01);
                            _pdots.Add(p01.ID, p01);
                            _pdots.Add(p02.ID, p02);

                            // Walking temp01 from its end lets the piece at index i be replaced by
                            // several pieces, inserted at i and after it, without this loop
                            // visiting the new entries again.
                            for (int i = temp01.Count - 1; i >= 0; i--)
                            {
                                // temp02 restarts as just the earlier piece under test. If no
                                // crossing cuts it, splicing temp02 back leaves temp01 unchanged.
                                temp02.Clear();
                                temp02.Add(temp01[i]);
                                // Pieces keep their part's OldID through every cut. A fragment of
                                // a polyline is therefore still handled by the polyline case,
                                // which walks its own Points array.
                                switch (_partsList[temp01[i].OldID].PartsKind)
                                {
                                    case Kind.polyline:
                                        // 折线与直线相交
                                        List<PointF> pt02 = new List<PointF>();
                                        // Only end points are passed to UiMath.CommonPoint: the
                                        // current line's Stp and Edp, then the earlier piece's end
                                        // dots in Edp, Stp order. When it returns false, break
                                        // leaves the switch before the splice at the end of the
                                        // case, so temp01[i] stays as it was.
                                        if (!UiMath.CommonPoint(_partsList[id].Stp, _partsList[id].Edp,
                                            _pdots[temp01[i].Edp].Pt, _pdots[temp01[i].Stp].Pt, out pt02))
                                        {
                                            break;
                                        }
                                        // Each reported point is handled on its own. First the
                                        // earlier piece, which a previous point may already have
                                        // split inside temp02, is matched or cut. Then the current
                                        // line's pieces in temp03 are joined to the same dot.
                                        for (int j = 0; j < pt02.Count; j++)
                                        {
                                            // Despite its name, this holds a key of _pdots: the
                                            // dot sitting at the crossing on the earlier piece. It
                                            // stays -1 when the point lies on no piece in temp02.
                                            int intersectLineID = -1;
                                            // In this polyline case an end-dot match does not stop
                                            // the loop, so a lower k can overwrite the value or
                                            // cut its own piece. Example: with pieces [a, b] whose
                                            // shared dot D lies at the point, b's Stp match and
                                            // then a's Edp match both give D.
                                            for (int k = temp02.Count - 1; k >= 0; k--)
                                            {
                                                if (StaticClasses.Equals2(pt02[j], _pdots[temp02[k].Stp].Pt, limit))
                                                {
                                                    intersectLineID = temp02[k].Stp; 
                                                }
                                                else if (StaticClasses.Equals2(pt02[j], _pdots[temp02[k].Edp].Pt, limit))
                                                {
                                                    intersectLineID = temp02[k].Edp; 
                                                }
                                                else
                                                {
                                                    // _linesBreak records the OldID of each part that is
                                                    // cut, and the Contains test keeps every ID once.
                                                    // The ID is recorded before the walk below finds a
                                                    // segment holding the point.
                                                    if (!_linesBreak.Contains(temp02[k].OldID))
                                                        _linesBreak.Add(temp02[k].OldID);
                                                    // The candidate dot takes its ID now. If no vertex
                                                    // or segment of the piece holds the point, the dot
                                                    // is never stored and that ID goes unused.
                                                    PDot p03 = new PDot() { ID = dotCount++, Pt = pt02[j],
                                                        Lines = new List<int>() };

                                                    // Each l looks first at vertex l and then at the
                                                    // segment from l-1 to l. The vertex test excludes
                                                    // the last vertex, and the segment test passes over
                                                    // points equal to a segment end, so the piece is
                                                    // never cut at its own start or end.
                                                    for (int l = 1; l < temp02[k].Points.Length; l++)
                                                    {
                                                        // 折线的中间顶点
                                                        if (l < temp02[k].Points.Length - 1 &&
                                                            StaticClasses.Equals2(p03.Pt, temp02[k].Points[l], limit))
                                                        {
                                                            // Cutting at vertex l puts that vertex in both
                                                            // halves. For Points [P0,P1,P2,P3] with l = 2, the
                                                            // first half is [P0,P1,P2] and the second is
                                                            // [P2,P3]. The first half's EdpNext is P1 and the
                                                            // second's StpNext is P3, the neighbours of the cut
                                                            // vertex on each side.
                                                            List<PointF> pt03 = new List<PointF>();
                                                            List<PointF> pt04 = new List<PointF>();
                                                            for (int m = 0; m < temp02[k].Points.Length; m++)
                                                            {
                                                                if (m <= l) pt03.Add(temp02[k].Points[m]);
                                                                if (m >= l) pt04.Add(temp02[k].Points[m]);
                                                            }
                                                            // Both halves keep the original OldID and the
                                                            // untouched outer ends with their direction points.
                                                            // Only the cut end gets the new dot and a new
                                                            // neighbouring vertex.
                                                            PLine line02 = new PLine() { ID = lineCount++,
                                                                OldID = temp02[k].OldID,
                                                                Stp = temp02[k].Stp, Edp = p03.ID, 
                                                                StpNext = temp02[k].StpNext,
                                                                EdpNext = temp02[k].Points[l - 1], 
                                                                Points = pt03.ToArray() };
                                                            PLine line03 = new PLine() { ID = lineCount++,
                                                                OldID = temp02[k].OldID,
                                                                Stp = p03.ID, Edp = temp02[k].Edp,
                                                                StpNext = temp02[k].Points[l + 1],
                                                                EdpNext = temp02[k].EdpNext,
                                                                Points = pt04.ToArray() };
                                                            // Each outer end dot swaps the old piece's ID for
                                                            // the half that now ends there, and the changed dot
                                                            // is written back to _pdots. For a closed piece both
                                                            // ends are one dot: the second read already lacks
                                                            // the old ID, so that dot ends up listing both
                                                            // halves.
                                                            PDot p = _pdots[temp02[k].Stp];
                                                            if (p.Lines.Contains(temp02[k].ID)) 
                                                                p.Lines.Remove(temp02[k].ID);
                                                            p.Lines.Add(line02.ID);
                                                            _pdots[temp02[k].Stp] = p;
                                                            p = _pdots[temp02[k].Edp];
                                                            if (p.Lines.Contains(temp02[k].ID)) 
                                                                p.Lines.Remove(temp02[k].ID);
                                                            p.Lines.Add(line03.ID);
                                                            _pdots[temp02[k].Edp] = p;
                                                            // The new dot lists both halves, and the Contains
                                                            // tests keep either half from being listed twice.
                                                            if(!p03.Lines.Contains(line02.ID)) p03.Lines.Add(line02.ID);
                                                            if (!p03.Lines.Contains(line03.ID)) p03.Lines.Add(line03.ID);
                                                            // Inserting after k and then removing k leaves the
                                                            // halves at k and k+1, in the original piece order.
                                                            // Because k counts down, neither half is looked at
                                                            // again for this point.
                                                            temp02.Insert(k + 1, line02);
                                                            temp02.Insert(k + 2, line03);
                                                            temp02.RemoveAt(k);
                                                            if(!_pdots.ContainsKey(p03.ID)) _pdots.Add(p03.ID, p03);
                                                            else _pdots[p03.ID] = p03;
                                                            intersectLineID = p03.ID;
                                                            break;
                                                        }
                                                        // CatchLine reports whether the point lies within
                                                        // limit of the segment from Points[l-1] to
                                                        // Points[l]; this is how a crossing inside a segment
                                                        // is found.
                                                        if (MouseControls.CatchLine(temp02[k].Points[l - 1],
                                                            temp02[k].Points[l], p03.Pt, limit))
                                                        {
                                                            // A point equal to either segment end is passed over
                                                            // here. An interior vertex is cut by the vertex test
                                                            // instead, and the piece's own ends are not cut at
                                                            // all.
                                                            if (StaticClasses.Equals2(p03.Pt, temp02[k].Points[l - 1],
                                                                limit) ||
                                                                StaticClasses.Equals2(p03.Pt, temp02[k].Points[l],
                                                                limit))
                                                                continue;
                                                            // Cutting inside segment l adds the point to both
                                                            // halves. For Points [P0,P1,P2,P3] and a point X
                                                            // between P1 and P2 (l = 2), the halves are
                                                            // [P0,P1,X] and [X,P2,P3]. The first half's EdpNext
                                                            // is P1 and the second's StpNext is P2, the
                                                            // segment's own ends.
                                                            List<PointF> pt03 = new List<PointF>();
                                                            List<PointF> pt04 = new List<PointF>();
                                                            pt04.Add(p03.Pt);
                                                            for (int m = 0; m < temp02[k].Points.Length; m++)
                                                            {
                                                                if (m < l) pt03.Add(temp02[k].Points[m]);
                                                                if (m >= l) pt04.Add(temp02[k].Points[m]);
                                                            }
                                                            pt03.Add(p03.Pt);
                                                            PLine line02 = new PLine()
                                                            {
                                                                ID = lineCount++,
                                                                OldID = temp02[k].OldID,
                                                                Stp = temp02[k].Stp,
                                                                Edp = p03.ID,
                                                                StpNext = temp02[k].StpNext,
                                                                EdpNext = temp02[k].Points[l - 1],
                                                                Points = pt03.ToArray()
                                                            };
                                                            PLine line03 = new PLine()
                                                            {
                                                                ID = lineCount++,
                                                                OldID = temp02[k].OldID,
                                                                Stp = p03.ID,
                                                                Edp = temp02[k].Edp,
                                                                StpNext = temp02[k].Points[l],
                                                                EdpNext = temp02[k].EdpNext,
                                                                Points = pt04.ToArray()
                                                            };
                                                            PDot p = _pdots[temp02[k].Stp];
                                                            if (p.Lines.Contains(temp02[k].ID)) 
                                                                p.Lines.Remove(temp02[k].ID);
                                                            p.Lines.Add(line02.ID);
                                                            _pdots[temp02[k].Stp] = p;
                                                            p = _pdots[temp02[k].Edp];
                                                            if (p.Lines.Contains(temp02[k].ID)) 
                                                                p.Lines.Remove(temp02[k].ID);
                                                            p.Lines.Add(line03.ID);
                                                            _pdots[temp02[k].Edp] = p;
                                                            if (!p03.Lines.Contains(line02.ID))
                                                                p03.Lines.Add(line02.ID);
                                                            if (!p03.Lines.Contains(line03.ID)) 
                                                                p03.Lines.Add(line03.ID);
                                                            temp02.Insert(k + 1, line02);
                                                            temp02.Insert(k + 2, line03);
                                                            temp02.RemoveAt(k);
                                                            if (!_pdots.ContainsKey(p03.ID))
                                                                _pdots.Add(p03.ID, p03); 
                                                            else _pdots[p03.ID] = p03;
                                                            intersectLineID = p03.ID;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            // -1 means the point was found neither at an end of
                                            // nor on any piece in temp02, so the current line is
                                            // not changed for it either.
                                            if (intersectLineID == -1) continue;
                                            // With the crossing dot known, the current part's
                                            // pieces in temp03 are searched from the end for the
                                            // same point. At an end dot the two dots are joined;
                                            // inside a piece, the piece is cut at the crossing
                                            // dot.
                                            for (int k = temp03.Count - 1; k >= 0; k--)
                                            {
                                                if (StaticClasses.Equals2(pt02[j], _pdots[temp03[k].Stp].Pt, limit))
                                                {
                                                    if (!_pdots.ContainsKey(temp03[k].Stp))
                                                    {
                                                        PLine line = temp03[k];
                                                        line.Stp = intersectLineID;
                                                        temp03[k] = line;
                                                    }
                                                    else 
                                                    {
                                                        // The current piece's start dot and the crossing dot
                                                        // are different entries at the same place, for
                                                        // example new dot 12 lying where the earlier piece
                                                        // has dot 5. Dot 12 is folded into 5: its Lines are
                                                        // added to 5 without duplicates, every Stp or Edp
                                                        // equal to 12 becomes 5, and 12 is removed.
                                                        if (temp03[k].Stp != intersectLineID)
                                                        {
                                                            int temp04 = temp03[k].Stp;
                                                            // Adding to _pdots[intersectLineID].Lines needs no
                                                            // write-back, because the value the indexer returns
                                                            // refers to the same Lines list the stored dot uses.
                                                            for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                                if (!_pdots[intersectLineID].Lines.Contains(
                                                                    _pdots[temp04].Lines[l]))
                                                                    _pdots[intersectLineID].Lines.Add(
                                                                        _pdots[temp04].Lines[l]);

                                                            // All three lists are rewritten because the earlier
                                                            // part's new halves are still in temp02 and the
                                                            // current part's pieces are not yet in temp01. A
                                                            // piece that both starts and ends at the old dot has
                                                            // both fields changed.
                                                            for (int l = 0; l < temp03.Count; l++)
                                                            {
                                                                if (temp03[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                                if (temp03[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                            }
                                                            // temp01 is edited while the outer loop over it is
                                                            // running. Only the fields of entries change, not
                                                            // the count, so index i still points at the same
                                                            // piece.
                                                            for (int l = 0; l < temp01.Count; l++)
                                                            {
                                                                if (temp01[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                                if (temp01[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                            }
                                                            for (int l = 0; l < temp02.Count; l++)
                                                            {
                                                                if (temp02[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                                if (temp02[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                            }
                                                            // The folded dot is removed last, so it can still be
                                                            // read while its Lines are copied. After this, no
                                                            // piece in temp01, temp02 or temp03 refers to it.
                                                            _pdots.Remove(temp04);
                                                        }
                                                    }
                                                    // The search stops at the first current piece with
                                                    // an end at the point. In this case at most one
                                                    // piece of the current line is joined or cut per
                                                    // crossing point.
                                                    break;
                                                }
                                                // The Edp test mirrors the Stp test: the piece's end
                                                // dot is folded into the crossing dot when the two
                                                // are different entries.
                                                if (StaticClasses.Equals2(pt02[j], _pdots[temp03[k].Edp].Pt, limit))
                                                {
                                                    if (!_pdots.ContainsKey(temp03[k].Edp))
                                                    {
                                                        PLine line = temp03[k];
                                                        line.Edp = intersectLineID;
                                                        temp03[k] = line;
                                                    }
                                                    else
                                                    {
                                                        if (temp03[k].Edp != intersectLineID)
                                                        {
                                                            int temp04 = temp03[k].Edp;
                                                            for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                                if (!_pdots[intersectLineID].Lines.Contains(
                                                                    _pdots[temp04].Lines[l]))
                                                                    _pdots[intersectLineID].Lines.Add(
                                                                        _pdots[temp04].Lines[l]);

                                                            for (int l = 0; l < temp03.Count; l++)
                                                            {
                                                                if (temp03[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                                if (temp03[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                            }
                                                            for (int l = 0; l < temp01.Count; l++)
                                                            {
                                                                if (temp01[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                                if (temp01[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                            }
                                                            for (int l = 0; l < temp02.Count; l++)
                                                            {
                                                                if (temp02[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                                if (temp02[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                            }
                                                            _pdots.Remove(temp04);
                                                        }
                                                    }
                                                    break;
                                                }
                                                // A point strictly inside a straight piece of the
                                                // current line cuts that piece at the crossing dot.
                                                // The current line and the earlier part then share
                                                // one dot there, which is what connects them in the
                                                // graph.
                                                if (MouseControls.CatchLine(_pdots[temp03[k].Stp].Pt,
                                                    _pdots[temp03[k].Edp].Pt, pt02[j], limit))
                                                {
                                                    // The current part's own ID goes into _linesBreak as
                                                    // well, since its line is now split.
                                                    if (!_linesBreak.Contains(id)) _linesBreak.Add(id);
                                                    PDot p01New = _pdots[intersectLineID];
                                                    // The halves follow the straight-piece direction
                                                    // rule. For a piece A→B cut at X, the first half A→X
                                                    // has StpNext X and EdpNext A, and the second half
                                                    // X→B has StpNext B and EdpNext X.
                                                    PLine line01d = new PLine()
                                                    {
                                                        ID = lineCount++,
                                                        OldID = temp03[k].OldID,
                                                        Stp = temp03[k].Stp,
                                                        Edp = p01New.ID,
                                                        StpNext = p01New.Pt,
                                                        EdpNext = _pdots[temp03[k].Stp].Pt
                                                    };
                                                    PLine line01e = new PLine()
                                                    {
                                                        ID = lineCount++,
                                                        OldID = temp03[k].OldID,
                                                        Stp = p01New.ID,
                                                        Edp = temp03[k].Edp,
                                                        StpNext = _pdots[temp03[k].Edp].Pt,
                                                        EdpNext = p01New.Pt
                                                    };
                                                    // The outer end dots of the cut piece swap its ID
                                                    // for the half ending at them, exactly as when an
                                                    // earlier piece is cut.
                                                    PDot p = _pdots[temp03[k].Stp];
                                                    if (p.Lines.Contains(temp03[k].ID))
                                                        p.Lines.Remove(temp03[k].ID);
                                                    p.Lines.Add(line01d.ID);
                                                    _pdots[temp03[k].Stp] = p;
                                                    p = _pdots[temp03[k].Edp];
                                                    if (p.Lines.Contains(temp03[k].ID))
                                                        p.Lines.Remove(temp03[k].ID);
                                                    p.Lines.Add(line01e.ID);
                                                    _pdots[temp03[k].Edp] = p;
                                                    // The crossing dot gains both half IDs. The entry is
                                                    // stored back under its key once temp03 has been
                                                    // updated.
                                                    p01New.Lines.Add(line01d.ID);
                                                    p01New.Lines.Add(line01e.ID);
                                                    temp03.Insert(k + 1, line01d);
                                                    temp03.Insert(k + 2, line01e);
                                                    temp03.RemoveAt(k);
                                                    _pdots[intersectLineID] = p01New;
                                                    break;
                                                }
                                            }
                                        }
                                        // The pieces the earlier piece became replace it in temp01
                                        // at position i, keeping their order. With temp02 = [a,
                                        // b], the run [..., x, y] with i at x becomes [..., a, b,
                                        // y].
                                        for (int j = 0; j < temp02.Count; j++) temp01.Insert(i + j + 1, temp02[j]);
                                        temp01.RemoveAt(i); 
                                        break;
                                    // Straight against straight: the earlier piece is cut with a
                                    // single straight segment test instead of a walk over Points.
                                    // Here an end-dot match stops the search at once.
                                    case Kind.line:
                                        // 直线与直线相交
                                        List<PointF> pt01 = new List<PointF>();
                                        if (!UiMath.CommonPoint(_partsList[id].Stp, _partsList[id].Edp,
                                            _pdots[temp01[i].Edp].Pt, _pdots[temp01[i].Stp].Pt, out pt01))
                                        {
                                            break;
                                        }
                                        for (int j = 0; j < pt01.Count; j++)
                                        {
                                            int intersectLineID = -1;
                                            // Unlike the polyline case, each match in this loop
                                            // ends with break. At most one piece in temp02 is
                                            // matched or cut per point.
                                            for (int k = temp02.Count - 1; k >= 0; k--)
                                            {
                                                if (StaticClasses.Equals2(pt01[j], _pdots[temp02[k].Stp].Pt, limit))
                                                {
                                                    intersectLineID = temp02[k].Stp;
                                                    break;
                                                }
                                                if (StaticClasses.Equals2(pt01[j], _pdots[temp02[k].Edp].Pt, limit))
                                                {
                                                    intersectLineID = temp02[k].Edp;
                                                    break;
                                                }
                                                // An earlier straight piece that has the point
                                                // strictly inside it is cut in two at a new dot. Its
                                                // end dots' positions are read from _pdots.
                                                if (MouseControls.CatchLine(_pdots[temp02[k].Stp].Pt, 
                                                    _pdots[temp02[k].Edp].Pt, pt01[j], limit))
                                                {
                                                    if (!_linesBreak.Contains(temp02[k].OldID))
                                                        _linesBreak.Add(temp02[k].OldID);
                                                    PDot p04 = new PDot() { ID = dotCount++, Pt = pt01[j],
                                                        Lines = new List<int>() };
                                                    // Worked case with A = (0,0), B = (10,0), X = (4,0):
                                                    // line04 runs A→X with StpNext (4,0) and EdpNext
                                                    // (0,0). line02 runs X→B with StpNext (10,0) and
                                                    // EdpNext (4,0).
                                                    PLine line04 = new PLine()
                                                    {
                                                        ID = lineCount++,
                                                        OldID = temp02[k].OldID,
                                                        Stp = temp02[k].Stp,
                                                        Edp = p04.ID,
                                                        StpNext = pt01[j],
                                                        EdpNext = _pdots[temp02[k].Stp].Pt
                                                    };
                                                    PLine line02 = new PLine()
                                                    {
                                                        ID = lineCount++,
                                                        OldID = temp02[k].OldID,
                                                        Stp = p04.ID,
                                                        Edp = temp02[k].Edp,
                                                        StpNext = _pdots[temp02[k].Edp].Pt,
                                                        EdpNext = pt01[j]
                                                    };
                                                    PDot p = _pdots[temp02[k].Stp];
                                                    if (p.Lines.Contains(temp02[k].ID))
                                                        p.Lines.Remove(temp02[k].ID);
                                                    p.Lines.Add(line04.ID);
                                                    _pdots[temp02[k].Stp] = p;
                                                    p = _pdots[temp02[k].Edp];
                                                    if (p.Lines.Contains(temp02[k].ID))
                                                        p.Lines.Remove(temp02[k].ID);
                                                    p.Lines.Add(line02.ID);
                                                    _pdots[temp02[k].Edp] = p;
                                                    p04.Lines.Add(line04.ID);
                                                    p04.Lines.Add(line02.ID);
                                                    temp02.Insert(k + 1, line04);
                                                    temp02.Insert(k + 2, line02);
                                                    temp02.RemoveAt(k);
                                                    // A plain Add is used because p04's ID was drawn
                                                    // from dotCount just above and so cannot already be
                                                    // a key.
                                                    _pdots.Add(p04.ID, p04);
                                                    intersectLineID = p04.ID;
                                                    break;
                                                }
                                            }
                                            if (intersectLineID == -1) continue;
                                            // From here the current line's pieces are joined to,
                                            // or cut at, the crossing dot exactly as in the
                                            // polyline case above, stopping after the first piece
                                            // that matches.
                                            for (int k = temp03.Count - 1; k >= 0; k--)
                                            {
                                                if (StaticClasses.Equals2(pt01[j], _pdots[temp03[k].Stp].Pt, limit))
                                                {
                                                    if (!_pdots.ContainsKey(temp03[k].Stp))
                                                    {
                                                        PLine line = temp03[k];
                                                        line.Stp = intersectLineID;
                                                        temp03[k] = line;
                                                    }
                                                    else
                                                    {
                                                        if (temp03[k].Stp != intersectLineID)
                                                        {
                                                            int temp04 = temp03[k].Stp;
                                                            for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                                if (!_pdots[intersectLineID].Lines.Contains(
                                                                    _pdots[temp04].Lines[l]))
                                                                    _pdots[intersectLineID].Lines.Add(
                                                                        _pdots[temp04].Lines[l]);

                                                            for (int l = 0; l < temp03.Count; l++)
                                                            {
                                                                if (temp03[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                                if (temp03[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                            }
                                                            for (int l = 0; l < temp01.Count; l++)
                                                            {
                                                                if (temp01[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                                if (temp01[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                            }
                                                            for (int l = 0; l < temp02.Count; l++)
                                                            {
                                                                if (temp02[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                                if (temp02[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                            }
                                                            _pdots.Remove(temp04);
                                                        }
                                                    }
                                                    break;
                                                }
                                                if (StaticClasses.Equals2(pt01[j], _pdots[temp03[k].Edp].Pt, limit))
                                                {
                                                    if (!_pdots.ContainsKey(temp03[k].Edp))
                                                    {
                                                        PLine line = temp03[k];
                                                        line.Edp = intersectLineID;
                                                        temp03[k] = line;
                                                    }
                                                    else
                                                    {
                                                        if (temp03[k].Edp != intersectLineID)
                                                        {
                                                            int temp04 = temp03[k].Edp;
                                                            for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                                if (!_pdots[intersectLineID].Lines.Contains(
                                                                    _pdots[temp04].Lines[l]))
                                                                    _pdots[intersectLineID].Lines.Add(
                                                                        _pdots[temp04].Lines[l]);

                                                            for (int l = 0; l < temp03.Count; l++)
                                                            {
                                                                if (temp03[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                                if (temp03[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp03[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp03[l] = line;
                                                                }
                                                            }
                                                            for (int l = 0; l < temp01.Count; l++)
                                                            {
                                                                if (temp01[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                                if (temp01[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp01[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp01[l] = line;
                                                                }
                                                            }
                                                            for (int l = 0; l < temp02.Count; l++)
                                                            {
                                                                if (temp02[l].Stp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Stp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                                if (temp02[l].Edp == temp04)
                                                                {
                                                                    PLine line = temp02[l];
                                                                    line.Edp = intersectLineID;
                                                                    temp02[l] = line;
                                                                }
                                                            }
                                                            _pdots.Remove(temp04);
                                                        }
                                                    }
                                                    break;
                                                }
                                                if (MouseControls.CatchLine(_pdots[temp03[k].Stp].Pt,
                                                    _pdots[temp03[k].Edp].Pt, pt01[j], limit))
                                                {
                                                    // This cut is the only place the current straight
                                                    // line gains an inner dot from a
                                                    // straight-to-straight crossing, and its ID is
                                                    // recorded in _linesBreak here.
                                                    if (!_linesBreak.Contains(id)) _linesBreak.Add(id);
                                                    PDot p02New = _pdots[intersectLineID];
                                                    PLine line01d = new PLine()
                                                    {
                                                        ID = lineCount++,
                                                        OldID = temp03[k].OldID,
                                                        Stp = temp03[k].Stp,
                                                        Edp = p02New.ID,
                                                        StpNext = p02New.Pt,
                                                        EdpNext = _pdots[temp03[k].Stp].Pt
                                                    };
                                                    PLine line01e = new PLine()
                                                    {
                                                        ID = lineCount++,
                                                        OldID = temp03[k].OldID,
                                                        Stp = p02New.ID,
                                                        Edp = temp03[k].Edp,
                                                        StpNext = _pdots[temp03[k].Edp].Pt,
                                                        EdpNext = p02New.Pt
                                                    };
                                                    PDot p = _pdots[temp03[k].Stp];
                                                    if (p.Lines.Contains(temp03[k].ID))
                                                        p.Lines.Remove(temp03[k].ID);
                                                    p.Lines.Add(line01d.ID);
                                                    _pdots[temp03[k].Stp] = p;
                                                    p = _pdots[temp03[k].Edp];
                                                    if (p.Lines.Contains(temp03[k].ID))
                                                        p.Lines.Remove(temp03[k].ID);
                                                    p.Lines.Add(line01e.ID);
                                                    _pdots[temp03[k].Edp] = p;
                                                    p02New.Lines.Add(line01d.ID);
                                                    p02New.Lines.Add(line01e.ID);
                                                    temp03.Insert(k + 1, line01d);
                                                    temp03.Insert(k + 2, line01e);
                                                    temp03.RemoveAt(k);
                                                    _pdots[intersectLineID] = p02New;
                                                    break;
                                                }
                                            }
                                        }
                                        // The earlier straight piece's new halves replace it in
                                        // temp01 the same way as in the polyline case.
                                        for (int j = 0; j < temp02.Count; j++) temp01.Insert(i + j + 1, temp02[j]);
                                        temp01.RemoveAt(i); 
                                        break;
                                }
                            }
                        }
                        // After every earlier piece has been compared, control leaves the switch,
                        // and the line's pieces in temp03 are appended to temp01.
                        break;
                    // A polyline first becomes one piece spanning its whole Points array. That
                    // piece is then cut at the polyline's self-crossings, and finally at crossings
                    // with earlier parts' pieces.
                    case Kind.polyline:
                        // Both end dots are created before it is known whether the polyline is
                        // kept. If it is skipped as a single point, neither dot is stored and
                        // their IDs stay unused.
                        PDot p1 = new PDot() { ID = dotCount++, Pt = _partsList[id].Stp, Lines = new List<int>() };
                        PDot p2 = new PDot() { ID = dotCount++, Pt = _partsList[id].Edp, Lines = new List<int>() };
                        PointF pt3, pt4; PLine line0;
                        PointF pt0 = _partsList[id].Stp;
                        // A closed polyline, with equal Stp and Edp, uses one dot for both ends.
                        // p2's ID was already drawn from dotCount, so it is never used: p1 = 6
                        // leaves 7 unused.
                        if (pt0.Equals(_partsList[id].Edp)) p2 = p1;
                        // pt3 starts as the last vertex and becomes the first vertex after index 0
                        // that differs from Stp. With Points [A, A, B, C] and Stp A, it is B, so a
                        // repeated start point does not give a zero-length direction.
                        pt3 = _partsList[id].Points[_partsList[id].Points.Length - 1];

                        // 找两个实际点，用于求端点的切线
                        for (int i = 1; i < _partsList[id].Points.Length; i++)
                            if (_partsList[id].Points[i] != _partsList[id].Stp)
                            {
                                pt3 = _partsList[id].Points[i];
                                break;
                            }
                        pt0 = _partsList[id].Stp;
                        // 跳过点实体
                        if (pt0.X == pt3.X && pt0.Y == pt3.Y) continue;
                        // pt4 is found the same way from the other end: vertices from the
                        // second-to-last down to index 1 are checked for one that differs from
                        // Edp, with Points[0] as the fallback. With Points [A, B, C, C] and Edp C,
                        // index 2 holds C and index 1 holds B, so pt4 is B.
                        pt4 = _partsList[id].Points[0];
                        for (int i = _partsList[id].Points.Length - 2; i > 0; i--)
                            if (_partsList[id].Points[i] != _partsList[id].Edp)
                            {
                                pt4 = _partsList[id].Points[i];
                                break;
                            }
                        // The first piece takes the part's whole Points array. Later cuts build
                        // new arrays for the halves with ToArray.
                        line0 = new PLine() { ID = lineCount++, OldID = id, Stp = p1.ID, Edp = p2.ID,
                            StpNext = pt3, EdpNext = pt4, Points = _partsList[id].Points };
                        p1.Lines.Add(line0.ID);
                        // A closed polyline lists the piece only once on its single dot, and only
                        // that one dot is added to _pdots.
                        if (p1.ID != p2.ID) p2.Lines.Add(line0.ID);
                        temp03.Add(line0);
                        _pdots.Add(p1.ID, p1);
                        if (p1.ID != p2.ID) _pdots.Add(p2.ID, p2);

                        // 将长折线自交点加入
                        PointF[] pfaIp = UiMath.PolyLineIntersectItselfPoint(_partsList[id].Points, 2, 0.0001f);
                        if (pfaIp != null)
                        {
                            for (int i = 0; i < pfaIp.Length; i++)
                            {
                                // Each self-crossing point starts as a fresh dot with a new ID. It
                                // is replaced below by an existing end dot whenever the point
                                // matches one within limit.
                                PDot dotSelf = new PDot()
                                {
                                    ID = dotCount++,
                                    Pt = pfaIp[i],
                                    Lines = new List<int>()
                                };
                                // j runs forward while cuts replace temp03[j] with halves at j and
                                // j+1, so the next pass examines the second half. One
                                // self-crossing point can therefore cut the polyline at each place
                                // it passes through, with the same dotSelf every time.
                                for (int j = 0; j < temp03.Count; j++)
                                {
                                    // Before each piece is walked, dotSelf is swapped for that
                                    // piece's start or end dot when the point matches it, taking
                                    // over that dot's ID and Lines. After a first cut, the second
                                    // half's start is the crossing itself, so the stored dot is
                                    // picked up again.
                                    if (StaticClasses.Equals2(dotSelf.Pt, this._pdots[temp03[j].Stp].Pt, limit) == true)
                                        dotSelf = this._pdots[temp03[j].Stp];
                                    else if (StaticClasses.Equals2(dotSelf.Pt, this._pdots[temp03[j].Edp].Pt, limit) == true)
                                        dotSelf = this._pdots[temp03[j].Edp];

                                    // The walk is the same vertex-or-segment cut used for earlier
                                    // polylines: an interior vertex equal to the point is shared
                                    // by both halves, and a point inside a segment is inserted
                                    // into both.
                                    for (int k = 1; k < temp03[j].Points.Length; k++)
                                    {
                                        if (k < temp03[j].Points.Length - 1 &&
                                            StaticClasses.Equals2(dotSelf.Pt, temp03[j].Points[k], limit))
                                        {
                                            List<PointF> lpfArray = new List<PointF>();
                                            List<PointF> rpfArray = new List<PointF>();
                                            for (int m = 0; m < temp03[j].Points.Length; m++)
                                            {
                                                if (m <= k) lpfArray.Add(temp03[j].Points[m]);
                                                if (m >= k) rpfArray.Add(temp03[j].Points[m]);
                                            }
                                            // The halves keep the piece's outer ends and their
                                            // direction points; only the cut end takes dotSelf and
                                            // the neighbouring vertex.
                                            PLine line02 = new PLine()
                                            {
                                                ID = lineCount++,
                                                OldID = temp03[j].OldID,
                                                Stp = temp03[j].Stp,
                                                Edp = dotSelf.ID,
                                                StpNext = temp03[j].StpNext,
                                                EdpNext = temp03[j].Points[k - 1],
                                                Points = lpfArray.ToArray()
                                            };

                                            PLine line03 = new PLine()
                                            {
                                                ID = lineCount++,
                                                OldID = temp03[j].OldID,
                                                Stp = dotSelf.ID,
                                                Edp = temp03[j].Edp,
                                                StpNext = temp03[j].Points[k + 1],
                                                EdpNext = temp03[j].EdpNext,
                                                Points = rpfArray.ToArray()
                                            };

                                            // The outer end dots exchange the old piece ID for the
                                            // new halves. When the piece is closed, its single dot
                                            // ends up listing both halves.
                                            PDot pd = this._pdots[temp03[j].Stp];
                                            if (pd.Lines.Contains(temp03[j].ID))
                                                pd.Lines.Remove(temp03[j].ID);
                                            pd.Lines.Add(line02.ID);
                                            this._pdots[temp03[j].Stp] = pd;
                                            pd = this._pdots[temp03[j].Edp];
                                            if (pd.Lines.Contains(temp03[j].ID))
                                                pd.Lines.Remove(temp03[j].ID);
                                            pd.Lines.Add(line03.ID);
                                            this._pdots[temp03[j].Edp] = pd;
                                            if (!dotSelf.Lines.Contains(line02.ID)) dotSelf.Lines.Add(line02.ID);
                                            if (!dotSelf.Lines.Contains(line03.ID)) dotSelf.Lines.Add(line03.ID);
                                            temp03.Insert(j + 1, line02);
                                            temp03.Insert(j + 2, line03);
                                            temp03.RemoveAt(j);
                                            // dotSelf may already be stored, either as a reused
                                            // end dot or from an earlier cut at this same
                                            // crossing, so the entry is replaced rather than added
                                            // twice.
                                            if (!this._pdots.ContainsKey(dotSelf.ID)) this._pdots.Add(dotSelf.ID,
                                                dotSelf);
                                            else this._pdots[dotSelf.ID] = dotSelf;

                                            break;
                                        }
                                        else if (MouseControls.CatchLine(temp03[j].Points[k - 1],
                                            temp03[j].Points[k], dotSelf.Pt, limit))
                                        {
                                            // Points equal to a segment's ends are passed over.
                                            // After a cut, the second half begins at the crossing
                                            // itself, so it is never cut again at that same spot.
                                            if (StaticClasses.Equals2(dotSelf.Pt, temp03[j].Points[k - 1],
                                                limit) ||
                                                StaticClasses.Equals2(dotSelf.Pt, temp03[j].Points[k],
                                                limit))
                                                continue;
                                            List<PointF> lpfArray = new List<PointF>();
                                            List<PointF> rpfArray = new List<PointF>();
                                            // For a point inside segment k, dotSelf.Pt becomes the
                                            // last point of the first half and the first point of
                                            // the second half.
                                            rpfArray.Add(dotSelf.Pt);
                                            for (int m = 0; m < temp03[j].Points.Length; m++)
                                            {
                                                if (m < k) lpfArray.Add(temp03[j].Points[m]);
                                                if (m >= k) rpfArray.Add(temp03[j].Points[m]);
                                            }
                                            lpfArray.Add(dotSelf.Pt);
                                            PLine line02 = new PLine()
                                            {
                                                ID = lineCount++,
                                                OldID = temp03[j].OldID,
                                                Stp = temp03[j].Stp,
                                                Edp = dotSelf.ID,
                                                StpNext = temp03[j].StpNext,
                                                EdpNext = temp03[j].Points[k - 1],
                                                Points = lpfArray.ToArray()
                                            };
                                            PLine line03 = new PLine()
                                            {
                                                ID = lineCount++,
                                                OldID = temp03[j].OldID,
                                                Stp = dotSelf.ID,
                                                Edp = temp03[j].Edp,
                                                StpNext = temp03[j].Points[k],
                                                EdpNext = temp03[j].EdpNext,
                                                Points = rpfArray.ToArray()
                                            };

                                            PDot pd = this._pdots[temp03[j].Stp];
                                            if (pd.Lines.Contains(temp03[j].ID))
                                                pd.Lines.Remove(temp03[j].ID);
                                            pd.Lines.Add(line02.ID);
                                            this._pdots[temp03[j].Stp] = pd;
                                            pd = this._pdots[temp03[j].Edp];
                                            if (pd.Lines.Contains(temp03[j].ID))
                                                pd.Lines.Remove(temp03[j].ID);
                                            pd.Lines.Add(line03.ID);
                                            this._pdots[temp03[j].Edp] = pd;
                                            if (!dotSelf.Lines.Contains(line02.ID)) dotSelf.Lines.Add(line02.ID);
                                            if (!dotSelf.Lines.Contains(line03.ID)) dotSelf.Lines.Add(line03.ID);
                                            temp03.Insert(j + 1, line02);
                                            temp03.Insert(j + 2, line03);
                                            temp03.RemoveAt(j);
                                            if (!this._pdots.ContainsKey(dotSelf.ID)) this._pdots.Add(dotSelf.ID, dotSelf);
                                            else this._pdots[dotSelf.ID] = dotSelf;

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // With its own pieces ready, the polyline is compared with each earlier
                        // piece in temp01. The walk again runs from the end, so spliced-in halves
                        // are not revisited.
                        for (int i = temp01.Count - 1; i >= 0; i--)
                        {
                            temp02.Clear();
                            temp02.Add(temp01[i]);
                            // Earlier pieces whose OldID is no longer a key of _partsList are left
                            // untouched. The _partsList indexer just below would otherwise throw
                            // KeyNotFoundException.
                            if (!this._partsList.ContainsKey(temp01[i].OldID)) continue;
                            switch (this._partsList[temp01[i].OldID].PartsKind)
                            {
                                case Kind.polyline:
                                    // 折线与折线相交
                                    List<PointF> pf = new List<PointF>();
                                    // As in the straight-line cases, only end points go into
                                    // CommonPoint: the polyline's Stp and Edp, and the earlier
                                    // piece's two end dots.
                                    if (!UiMath.CommonPoint(_partsList[id].Stp, _partsList[id].Edp,
                                        _pdots[temp01[i].Edp].Pt, _pdots[temp01[i].Stp].Pt, out pf))
                                    {
                                        break;
                                    }   
                                    for (int j = 0; j < pf.Count; j++)
                                    {
                                        int intersectLineID = -1;
                                        // The earlier polyline piece is handled exactly as when a
                                        // straight line met it. End-dot matches set the crossing
                                        // dot without stopping the loop; otherwise the piece is
                                        // walked for a vertex or segment to cut.
                                        for (int k = temp02.Count - 1; k >= 0; k--)
                                        {
                                            if (StaticClasses.Equals2(pf[j], _pdots[temp02[k].Stp].Pt, limit))
                                            {
                                                intersectLineID = temp02[k].Stp;
                                            }
                                            else if (StaticClasses.Equals2(pf[j], _pdots[temp02[k].Edp].Pt, limit))
                                            {
                                                intersectLineID = temp02[k].Edp;
                                            }
                                            else
                                            {
                                                if (!_linesBreak.Contains(temp02[k].OldID))
                                                    _linesBreak.Add(temp02[k].OldID);
                                                PDot p01 = new PDot()
                                                {
                                                    ID = dotCount++,
                                                    Pt = pf[j],
                                                    Lines = new List<int>()
                                                };

                                                for (int l = 1; l < temp02[k].Points.Length; l++)
                                                {
                                                    // 折线的中间顶点
                                                    if (l < temp02[k].Points.Length - 1 &&
                                                        StaticClasses.Equals2(p01.Pt, temp02[k].Points[l], limit))
                                                    {
                                                        List<PointF> pt03 = new List<PointF>();
                                                        List<PointF> pt04 = new List<PointF>();
                                                        for (int m = 0; m < temp02[k].Points.Length; m++)
                                                        {
                                                            if (m <= l) pt03.Add(temp02[k].Points[m]);
                                                            if (m >= l) pt04.Add(temp02[k].Points[m]);
                                                        }
                                                        PLine line02 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp02[k].OldID,                                                            
                                                            Stp = temp02[k].Stp,
                                                            Edp = p01.ID,
                                                            StpNext = temp02[k].StpNext,
                                                            EdpNext = temp02[k].Points[l - 1],
                                                            Points = pt03.ToArray()
                                                        };
                                                        PLine line03 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp02[k].OldID,
                                                            Stp = p01.ID,
                                                            Edp = temp02[k].Edp,
                                                            StpNext = temp02[k].Points[l + 1],
                                                            EdpNext = temp02[k].EdpNext,
                                                            Points = pt04.ToArray()
                                                        };
                                                        PDot p = _pdots[temp02[k].Stp];
                                                        if (p.Lines.Contains(temp02[k].ID))
                                                            p.Lines.Remove(temp02[k].ID);
                                                        p.Lines.Add(line02.ID);
                                                        _pdots[temp02[k].Stp] = p;
                                                        p = _pdots[temp02[k].Edp];
                                                        if (p.Lines.Contains(temp02[k].ID))
                                                            p.Lines.Remove(temp02[k].ID);
                                                        p.Lines.Add(line03.ID);
                                                        _pdots[temp02[k].Edp] = p;
                                                        if (!p01.Lines.Contains(line02.ID)) p01.Lines.Add(line02.ID);
                                                        if (!p01.Lines.Contains(line03.ID)) p01.Lines.Add(line03.ID);
                                                        temp02.Insert(k + 1, line02);
                                                        temp02.Insert(k + 2, line03);
                                                        temp02.RemoveAt(k);
                                                        if (!_pdots.ContainsKey(p01.ID)) _pdots.Add(p01.ID, p01);
                                                        else _pdots[p01.ID] = p01;
                                                        intersectLineID = p01.ID;
                                                        break;
                                                    }
                                                    if (MouseControls.CatchLine(temp02[k].Points[l - 1],
                                                        temp02[k].Points[l], p01.Pt, limit))
                                                    {
                                                        if (StaticClasses.Equals2(p01.Pt, temp02[k].Points[l - 1],
                                                            limit) ||
                                                            StaticClasses.Equals2(p01.Pt, temp02[k].Points[l],
                                                            limit))
                                                            continue;
                                                        List<PointF> pt03 = new List<PointF>();
                                                        List<PointF> pt04 = new List<PointF>();
                                                        pt04.Add(p01.Pt);
                                                        for (int m = 0; m < temp02[k].Points.Length; m++)
                                                        {
                                                            if (m < l) pt03.Add(temp02[k].Points[m]);
                                                            if (m >= l) pt04.Add(temp02[k].Points[m]);
                                                        }
                                                        pt03.Add(p01.Pt);
                                                        PLine line02 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp02[k].OldID,
                                                            Stp = temp02[k].Stp,
                                                            Edp = p01.ID,
                                                            StpNext = temp02[k].StpNext,
                                                            EdpNext = temp02[k].Points[l - 1],
                                                            Points = pt03.ToArray()
                                                        };
                                                        PLine line03 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp02[k].OldID,
                                                            Stp = p01.ID,
                                                            Edp = temp02[k].Edp,
                                                            StpNext = temp02[k].Points[l],
                                                            EdpNext = temp02[k].EdpNext,
                                                            Points = pt04.ToArray()
                                                        };
                                                        PDot p = _pdots[temp02[k].Stp];
                                                        if (p.Lines.Contains(temp02[k].ID))
                                                            p.Lines.Remove(temp02[k].ID);
                                                        p.Lines.Add(line02.ID);
                                                        _pdots[temp02[k].Stp] = p;
                                                        p = _pdots[temp02[k].Edp];
                                                        if (p.Lines.Contains(temp02[k].ID))
                                                            p.Lines.Remove(temp02[k].ID);
                                                        p.Lines.Add(line03.ID);
                                                        _pdots[temp02[k].Edp] = p;
                                                        if (!p01.Lines.Contains(line02.ID)) p01.Lines.Add(line02.ID);
                                                        if (!p01.Lines.Contains(line03.ID)) p01.Lines.Add(line03.ID);
                                                        temp02.Insert(k + 1, line02);
                                                        temp02.Insert(k + 2, line03);
                                                        temp02.RemoveAt(k);
                                                        if (!_pdots.ContainsKey(p01.ID)) _pdots.Add(p01.ID, p01);
                                                        else _pdots[p01.ID] = p01;
                                                        intersectLineID = p01.ID;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // -1 means no piece in temp02 holds the point, so the
                                        // current polyline is left as it is for that point.
                                        if (intersectLineID == -1) continue;
                                        // This search has no break, so every piece in temp03 is
                                        // tested against the point. A current piece that has the
                                        // point at an end, or inside it, is joined or cut.
                                        for (int k = temp03.Count - 1; k >= 0; k--)
                                        {
                                            if (StaticClasses.Equals2(pf[j], _pdots[temp03[k].Stp].Pt, limit))
                                            {
                                                // A start dot that is a different entry from the
                                                // crossing dot at the same spot is folded in: its
                                                // Lines are merged, references in temp03, temp01 and
                                                // temp02 are redirected, and the dot is removed.
                                                // When it already is the crossing dot, as after an
                                                // earlier cut at this point, nothing changes.
                                                if (temp03[k].Stp != intersectLineID)
                                                {
                                                    int temp04 = temp03[k].Stp;
                                                    for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                        if (!_pdots[intersectLineID].Lines.Contains(
                                                            _pdots[temp04].Lines[l]))
                                                            _pdots[intersectLineID].Lines.Add(
                                                                _pdots[temp04].Lines[l]);

                                                    for (int l = 0; l < temp03.Count; l++)
                                                    {
                                                        if (temp03[l].Stp == temp04)
                                                        {
                                                            PLine line = temp03[l];
                                                            line.Stp = intersectLineID;
                                                            temp03[l] = line;
                                                        }
                                                        if (temp03[l].Edp == temp04)
                                                        {
                                                            PLine line = temp03[l];
                                                            line.Edp = intersectLineID;
                                                            temp03[l] = line;
                                                        }
                                                    }
                                                    for (int l = 0; l < temp01.Count; l++)
                                                    {
                                                        if (temp01[l].Stp == temp04)
                                                        {
                                                            PLine line = temp01[l];
                                                            line.Stp = intersectLineID;
                                                            temp01[l] = line;
                                                        }
                                                        if (temp01[l].Edp == temp04)
                                                        {
                                                            PLine line = temp01[l];
                                                            line.Edp = intersectLineID;
                                                            temp01[l] = line;
                                                        }
                                                    }
                                                    for (int l = 0; l < temp02.Count; l++)
                                                    {
                                                        if (temp02[l].Stp == temp04)
                                                        {
                                                            PLine line = temp02[l];
                                                            line.Stp = intersectLineID;
                                                            temp02[l] = line;
                                                        }
                                                        if (temp02[l].Edp == temp04)
                                                        {
                                                            PLine line = temp02[l];
                                                            line.Edp = intersectLineID;
                                                            temp02[l] = line;
                                                        }
                                                    }
                                                    _pdots.Remove(temp04);
                                                }
                                            }
                                            else if (StaticClasses.Equals2(pf[j], _pdots[temp03[k].Edp].Pt, limit))
                                            {
                                                if (!_pdots.ContainsKey(temp03[k].Edp))
                                                {
                                                    PLine line = temp03[k];
                                                    line.Edp = intersectLineID;
                                                    temp03[k] = line;
                                                }
                                                else
                                                {
                                                    if (temp03[k].Edp != intersectLineID)
                                                    {
                                                        int temp04 = temp03[k].Edp;
                                                        for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                            if (!_pdots[intersectLineID].Lines.Contains(
                                                                _pdots[temp04].Lines[l]))
                                                                _pdots[intersectLineID].Lines.Add(
                                                                    _pdots[temp04].Lines[l]);

                                                        for (int l = 0; l < temp03.Count; l++)
                                                        {
                                                            if (temp03[l].Stp == temp04)
                                                            {
                                                                PLine line = temp03[l];
                                                                line.Stp = intersectLineID;
                                                                temp03[l] = line;
                                                            }
                                                            if (temp03[l].Edp == temp04)
                                                            {
                                                                PLine line = temp03[l];
                                                                line.Edp = intersectLineID;
                                                                temp03[l] = line;
                                                            }
                                                        }
                                                        for (int l = 0; l < temp01.Count; l++)
                                                        {
                                                            if (temp01[l].Stp == temp04)
                                                            {
                                                                PLine line = temp01[l];
                                                                line.Stp = intersectLineID;
                                                                temp01[l] = line;
                                                            }
                                                            if (temp01[l].Edp == temp04)
                                                            {
                                                                PLine line = temp01[l];
                                                                line.Edp = intersectLineID;
                                                                temp01[l] = line;
                                                            }
                                                        }
                                                        for (int l = 0; l < temp02.Count; l++)
                                                        {
                                                            if (temp02[l].Stp == temp04)
                                                            {
                                                                PLine line = temp02[l];
                                                                line.Stp = intersectLineID;
                                                                temp02[l] = line;
                                                            }
                                                            if (temp02[l].Edp == temp04)
                                                            {
                                                                PLine line = temp02[l];
                                                                line.Edp = intersectLineID;
                                                                temp02[l] = line;
                                                            }
                                                        }
                                                        _pdots.Remove(temp04);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The point is at neither end of this piece, so the
                                                // piece is walked for a vertex or segment holding
                                                // it. The current part's ID is put in _linesBreak
                                                // before that walk.
                                                if (!_linesBreak.Contains(id)) _linesBreak.Add(id);
                                                // p01New is the dot already stored for the crossing
                                                // on the earlier piece. The current polyline's
                                                // halves are made to end at it, which links the two
                                                // parts in the graph.
                                                PDot p01New = _pdots[intersectLineID];
                                                for (int l = 1; l < temp03[k].Points.Length; l++)
                                                {
                                                    // 折线的中间顶点
                                                    if (l < temp03[k].Points.Length - 1 &&
                                                        StaticClasses.Equals2(p01New.Pt, temp03[k].Points[l], limit))
                                                    {
                                                        List<PointF> pt03 = new List<PointF>();
                                                        List<PointF> pt04 = new List<PointF>();
                                                        for (int m = 0; m < temp03[k].Points.Length; m++)
                                                        {
                                                            if (m <= l) pt03.Add(temp03[k].Points[m]);
                                                            if (m >= l) pt04.Add(temp03[k].Points[m]);
                                                        }
                                                        PLine line02 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = temp03[k].Stp,
                                                            Edp = p01New.ID,
                                                            StpNext = temp03[k].StpNext,
                                                            EdpNext = temp03[k].Points[l - 1],
                                                            Points = pt03.ToArray()
                                                        };
                                                        PLine line03 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = p01New.ID,
                                                            Edp = temp03[k].Edp,
                                                            StpNext = temp03[k].Points[l + 1],
                                                            EdpNext = temp03[k].EdpNext,
                                                            Points = pt04.ToArray()
                                                        };
                                                        PDot p = _pdots[temp03[k].Stp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line02.ID);
                                                        _pdots[temp03[k].Stp] = p;
                                                        p = _pdots[temp03[k].Edp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line03.ID);
                                                        _pdots[temp03[k].Edp] = p;
                                                        if (!p01New.Lines.Contains(line02.ID)) p01New.Lines.Add(line02.ID);
                                                        if (!p01New.Lines.Contains(line03.ID)) p01New.Lines.Add(line03.ID);
                                                        temp03.Insert(k + 1, line02);
                                                        temp03.Insert(k + 2, line03);
                                                        temp03.RemoveAt(k);
                                                        if (!_pdots.ContainsKey(p01New.ID)) _pdots.Add(p01New.ID, p01New);
                                                        else _pdots[p01New.ID] = p01New;
                                                        // This break leaves only the walk over Points. The
                                                        // search over temp03 continues with k-1, so the
                                                        // halves just inserted at k and k+1 are not examined
                                                        // again.
                                                        break;
                                                    }
                                                    if (MouseControls.CatchLine(temp03[k].Points[l - 1],
                                                        temp03[k].Points[l], p01New.Pt, limit))
                                                    {
                                                        if (StaticClasses.Equals2(p01New.Pt, temp03[k].Points[l - 1],
                                                            limit) ||
                                                            StaticClasses.Equals2(p01New.Pt, temp03[k].Points[l],
                                                            limit))
                                                            continue;
                                                        List<PointF> pt03 = new List<PointF>();
                                                        List<PointF> pt04 = new List<PointF>();
                                                        pt04.Add(p01New.Pt);
                                                        for (int m = 0; m < temp03[k].Points.Length; m++)
                                                        {
                                                            if (m < l) pt03.Add(temp03[k].Points[m]);
                                                            if (m >= l) pt04.Add(temp03[k].Points[m]);
                                                        }
                                                        pt03.Add(p01New.Pt);
                                                        PLine line02 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = temp03[k].Stp,
                                                            Edp = p01New.ID,
                                                            StpNext = temp03[k].StpNext,
                                                            EdpNext = temp03[k].Points[l - 1],
                                                            Points = pt03.ToArray()
                                                        };
                                                        PLine line03 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = p01New.ID,
                                                            Edp = temp03[k].Edp,
                                                            StpNext = temp03[k].Points[l],
                                                            EdpNext = temp03[k].EdpNext,
                                                            Points = pt04.ToArray()
                                                        };
                                                        PDot p = _pdots[temp03[k].Stp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line02.ID);
                                                        _pdots[temp03[k].Stp] = p;
                                                        p = _pdots[temp03[k].Edp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line03.ID);
                                                        _pdots[temp03[k].Edp] = p;
                                                        if (!p01New.Lines.Contains(line02.ID)) p01New.Lines.Add(line02.ID);
                                                        if (!p01New.Lines.Contains(line03.ID)) p01New.Lines.Add(line03.ID);
                                                        temp03.Insert(k + 1, line02);
                                                        temp03.Insert(k + 2, line03);
                                                        temp03.RemoveAt(k);
                                                        if (!_pdots.ContainsKey(p01New.ID)) _pdots.Add(p01New.ID, p01New);
                                                        else _pdots[p01New.ID] = p01New;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The earlier piece's halves, or the piece itself when
                                    // CommonPoint reported points but none of them cut it, go back
                                    // into temp01 at position i.
                                    for (int j = 0; j < temp02.Count; j++) temp01.Insert(i + j + 1, temp02[j]);
                                    temp01.RemoveAt(i);
                                    break;
                                // An earlier straight piece met by the current polyline gets the
                                // straight cut. The polyline's own pieces get the same
                                // join-or-walk treatment as in the polyline-to-polyline case.
                                case Kind.line:
                                    // 直线与折线相交
                                    List<PointF> pf2 = new List<PointF>();
                                    if (!UiMath.CommonPoint(_partsList[id].Stp, _partsList[id].Edp,
                                        _pdots[temp01[i].Edp].Pt, _pdots[temp01[i].Stp].Pt, out pf2))
                                    {
                                        break;
                                    }
                                    for (int j = 0; j < pf2.Count; j++)
                                    {
                                        int intersectLineID = -1;
                                        // Here the first end-dot match or straight cut ends the
                                        // search over temp02 with break, as in the
                                        // straight-to-straight case.
                                        for (int k = temp02.Count - 1; k >= 0;k-- )
                                        {
                                            if (StaticClasses.Equals2(pf2[j], _pdots[temp02[k].Stp].Pt, limit))
                                            {
                                                intersectLineID = temp02[k].Stp;
                                                break;
                                            }
                                            if (StaticClasses.Equals2(pf2[j], _pdots[temp02[k].Edp].Pt, limit))
                                            {
                                                intersectLineID = temp02[k].Edp;
                                                break;
                                            }
                                            if (MouseControls.CatchLine(_pdots[temp02[k].Stp].Pt,
                                                _pdots[temp02[k].Edp].Pt, pf2[j], limit))
                                            {                                                
                                                if (!_linesBreak.Contains(temp02[k].OldID))
                                                    _linesBreak.Add(temp02[k].OldID);
                                                PDot p01 = new PDot() { ID = dotCount++, Pt = pf2[j],
                                                    Lines = new List<int>() };
                                                // Direction points follow the straight rule. The
                                                // half ending at the new dot looks from its start
                                                // towards the crossing, and the half starting at the
                                                // new dot looks towards the old end.
                                                PLine line01 = new PLine()
                                                {
                                                    ID = lineCount++,
                                                    OldID = temp02[k].OldID,
                                                    Stp = temp02[k].Stp,
                                                    Edp = p01.ID,
                                                    StpNext = pf2[j],
                                                    EdpNext = _pdots[temp02[k].Stp].Pt
                                                };
                                                PLine line02 = new PLine()
                                                {
                                                    ID = lineCount++,
                                                    OldID = temp02[k].OldID,
                                                    Stp = p01.ID,
                                                    Edp = temp02[k].Edp,
                                                    StpNext = _pdots[temp02[k].Edp].Pt,
                                                    EdpNext = pf2[j]
                                                };
                                                PDot p = _pdots[temp02[k].Stp];
                                                if (p.Lines.Contains(temp02[k].ID)) 
                                                    p.Lines.Remove(temp02[k].ID);
                                                p.Lines.Add(line01.ID);
                                                _pdots[temp02[k].Stp] = p;
                                                p = _pdots[temp02[k].Edp];
                                                if (p.Lines.Contains(temp02[k].ID)) 
                                                    p.Lines.Remove(temp02[k].ID);
                                                p.Lines.Add(line02.ID);
                                                _pdots[temp02[k].Edp] = p;
                                                p01.Lines.Add(line01.ID);
                                                p01.Lines.Add(line02.ID);
                                                temp02.Insert(k + 1, line01);
                                                temp02.Insert(k + 2, line02);
                                                temp02.RemoveAt(k);
                                                // A plain Add is used, since p01's ID was taken from
                                                // dotCount just above.
                                                _pdots.Add(p01.ID, p01);
                                                intersectLineID = p01.ID;
                                                break;
                                            }
                                        }
                                        if (intersectLineID == -1) continue;
                                        // As in the polyline-to-polyline case, this search has no
                                        // break, so every current piece is tested against the
                                        // point.
                                        for (int k = temp03.Count - 1; k >= 0; k--)
                                        {
                                            if (StaticClasses.Equals2(pf2[j], _pdots[temp03[k].Stp].Pt, limit))
                                            {
                                                if (temp03[k].Stp != intersectLineID)
                                                {
                                                    int temp04 = temp03[k].Stp;
                                                    for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                        if (!_pdots[intersectLineID].Lines.Contains(
                                                            _pdots[temp04].Lines[l]))
                                                            _pdots[intersectLineID].Lines.Add(
                                                                _pdots[temp04].Lines[l]);

                                                    for (int l = 0; l < temp03.Count; l++)
                                                    {
                                                        if (temp03[l].Stp == temp04)
                                                        {
                                                            PLine line = temp03[l];
                                                            line.Stp = intersectLineID;
                                                            temp03[l] = line;
                                                        }
                                                        if (temp03[l].Edp == temp04)
                                                        {
                                                            PLine line = temp03[l];
                                                            line.Edp = intersectLineID;
                                                            temp03[l] = line;
                                                        }
                                                    }
                                                    for (int l = 0; l < temp01.Count; l++)
                                                    {
                                                        if (temp01[l].Stp == temp04)
                                                        {
                                                            PLine line = temp01[l];
                                                            line.Stp = intersectLineID;
                                                            temp01[l] = line;
                                                        }
                                                        if (temp01[l].Edp == temp04)
                                                        {
                                                            PLine line = temp01[l];
                                                            line.Edp = intersectLineID;
                                                            temp01[l] = line;
                                                        }
                                                    }
                                                    for (int l = 0; l < temp02.Count; l++)
                                                    {
                                                        if (temp02[l].Stp == temp04)
                                                        {
                                                            PLine line = temp02[l];
                                                            line.Stp = intersectLineID;
                                                            temp02[l] = line;
                                                        }
                                                        if (temp02[l].Edp == temp04)
                                                        {
                                                            PLine line = temp02[l];
                                                            line.Edp = intersectLineID;
                                                            temp02[l] = line;
                                                        }
                                                    }
                                                    _pdots.Remove(temp04);
                                                }
                                            }
                                            else if (StaticClasses.Equals2(pf2[j], _pdots[temp03[k].Edp].Pt, limit))
                                            {
                                                if (!_pdots.ContainsKey(temp03[k].Edp))
                                                {
                                                    PLine line = temp03[k];
                                                    line.Edp = intersectLineID;
                                                    temp03[k] = line;
                                                }
                                                else
                                                {
                                                    if (temp03[k].Edp != intersectLineID)
                                                    {
                                                        int temp04 = temp03[k].Edp;
                                                        for (int l = 0; l < _pdots[temp04].Lines.Count; l++)
                                                            if (!_pdots[intersectLineID].Lines.Contains(
                                                                _pdots[temp04].Lines[l]))
                                                                _pdots[intersectLineID].Lines.Add(
                                                                    _pdots[temp04].Lines[l]);

                                                        for (int l = 0; l < temp03.Count; l++)
                                                        {
                                                            if (temp03[l].Stp == temp04)
                                                            {
                                                                PLine line = temp03[l];
                                                                line.Stp = intersectLineID;
                                                                temp03[l] = line;
                                                            }
                                                            if (temp03[l].Edp == temp04)
                                                            {
                                                                PLine line = temp03[l];
                                                                line.Edp = intersectLineID;
                                                                temp03[l] = line;
                                                            }
                                                        }
                                                        for (int l = 0; l < temp01.Count; l++)
                                                        {
                                                            if (temp01[l].Stp == temp04)
                                                            {
                                                                PLine line = temp01[l];
                                                                line.Stp = intersectLineID;
                                                                temp01[l] = line;
                                                            }
                                                            if (temp01[l].Edp == temp04)
                                                            {
                                                                PLine line = temp01[l];
                                                                line.Edp = intersectLineID;
                                                                temp01[l] = line;
                                                            }
                                                        }
                                                        for (int l = 0; l < temp02.Count; l++)
                                                        {
                                                            if (temp02[l].Stp == temp04)
                                                            {
                                                                PLine line = temp02[l];
                                                                line.Stp = intersectLineID;
                                                                temp02[l] = line;
                                                            }
                                                            if (temp02[l].Edp == temp04)
                                                            {
                                                                PLine line = temp02[l];
                                                                line.Edp = intersectLineID;
                                                                temp02[l] = line;
                                                            }
                                                        }
                                                        _pdots.Remove(temp04);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // An inner crossing cuts the current polyline piece
                                                // at the crossing dot using the usual
                                                // vertex-or-segment walk. The current part's ID is
                                                // recorded in _linesBreak first.
                                                if (!_linesBreak.Contains(id)) _linesBreak.Add(id);
                                                PDot p01New = _pdots[intersectLineID];
                                                for (int l = 1; l < temp03[k].Points.Length; l++)
                                                {
                                                    // 折线的中间顶点
                                                    if (l < temp03[k].Points.Length - 1 &&
                                                        StaticClasses.Equals2(p01New.Pt, temp03[k].Points[l], limit))
                                                    {
                                                        List<PointF> pt03 = new List<PointF>();
                                                        List<PointF> pt04 = new List<PointF>();
                                                        for (int m = 0; m < temp03[k].Points.Length; m++)
                                                        {
                                                            if (m <= l) pt03.Add(temp03[k].Points[m]);
                                                            if (m >= l) pt04.Add(temp03[k].Points[m]);
                                                        }
                                                        PLine line02 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = temp03[k].Stp,
                                                            Edp = p01New.ID,
                                                            StpNext = temp03[k].StpNext,
                                                            EdpNext = temp03[k].Points[l - 1],
                                                            Points = pt03.ToArray()
                                                        };
                                                        PLine line03 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = p01New.ID,
                                                            Edp = temp03[k].Edp,
                                                            StpNext = temp03[k].Points[l + 1],
                                                            EdpNext = temp03[k].EdpNext,
                                                            Points = pt04.ToArray()
                                                        };
                                                        PDot p = _pdots[temp03[k].Stp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line02.ID);
                                                        _pdots[temp03[k].Stp] = p;
                                                        p = _pdots[temp03[k].Edp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line03.ID);
                                                        _pdots[temp03[k].Edp] = p;
                                                        if (!p01New.Lines.Contains(line02.ID)) p01New.Lines.Add(line02.ID);
                                                        if (!p01New.Lines.Contains(line03.ID)) p01New.Lines.Add(line03.ID);
                                                        temp03.Insert(k + 1, line02);
                                                        temp03.Insert(k + 2, line03);
                                                        temp03.RemoveAt(k);
                                                        if (!_pdots.ContainsKey(p01New.ID)) _pdots.Add(p01New.ID, p01New);
                                                        else _pdots[p01New.ID] = p01New;
                                                        break;
                                                    }
                                                    if (MouseControls.CatchLine(temp03[k].Points[l - 1],
                                                        temp03[k].Points[l], p01New.Pt, limit))
                                                    {
                                                        if (StaticClasses.Equals2(p01New.Pt, temp03[k].Points[l - 1],
                                                            limit) ||
                                                            StaticClasses.Equals2(p01New.Pt, temp03[k].Points[l],
                                                            limit))
                                                            continue;
                                                        List<PointF> pt03 = new List<PointF>();
                                                        List<PointF> pt04 = new List<PointF>();
                                                        pt04.Add(p01New.Pt);
                                                        for (int m = 0; m < temp03[k].Points.Length; m++)
                                                        {
                                                            if (m < l) pt03.Add(temp03[k].Points[m]);
                                                            if (m >= l) pt04.Add(temp03[k].Points[m]);
                                                        }
                                                        pt03.Add(p01New.Pt);
                                                        PLine line02 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = temp03[k].Stp,
                                                            Edp = p01New.ID,
                                                            StpNext = temp03[k].StpNext,
                                                            EdpNext = temp03[k].Points[l - 1],
                                                            Points = pt03.ToArray()
                                                        };
                                                        PLine line03 = new PLine()
                                                        {
                                                            ID = lineCount++,
                                                            OldID = temp03[k].OldID,
                                                            Stp = p01New.ID,
                                                            Edp = temp03[k].Edp,
                                                            StpNext = temp03[k].Points[l],
                                                            EdpNext = temp03[k].EdpNext,
                                                            Points = pt04.ToArray()
                                                        };
                                                        PDot p = _pdots[temp03[k].Stp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line02.ID);
                                                        _pdots[temp03[k].Stp] = p;
                                                        p = _pdots[temp03[k].Edp];
                                                        if (p.Lines.Contains(temp03[k].ID))
                                                            p.Lines.Remove(temp03[k].ID);
                                                        p.Lines.Add(line03.ID);
                                                        _pdots[temp03[k].Edp] = p;
                                                        if (!p01New.Lines.Contains(line02.ID)) p01New.Lines.Add(line02.ID);
                                                        if (!p01New.Lines.Contains(line03.ID)) p01New.Lines.Add(line03.ID);
                                                        temp03.Insert(k + 1, line02);
                                                        temp03.Insert(k + 2, line03);
                                                        temp03.RemoveAt(k);
                                                        if (!_pdots.ContainsKey(p01New.ID)) _pdots.Add(p01New.ID, p01New);
                                                        else _pdots[p01New.ID] = p01New;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The earlier straight piece is replaced in temp01 by what
                                    // temp02 now holds, keeping its position in the list.
                                    for (int j = 0; j < temp02.Count; j++) temp01.Insert(i + j + 1, temp02[j]);
                                    temp01.RemoveAt(i);
                                    break;
                            }
                        }
                        // Leaving the switch, the polyline's pieces in temp03 are appended to
                        // temp01 with the rest.
                        break;
                }
                // Only now does the current part join temp01. Its pieces are never compared with
                // one another by the crossing loops; only polyline self-crossings, handled
                // earlier, cut a part against itself.
                for (int i = 0; i < temp03.Count; i++)
                    temp01.Add(temp03[i]);
            }
            // EditShort receives the final dot and line counters together with every piece built,
            // once all parts have been processed.
            this.EditShort(dotCount, lineCount, temp01);
            // Every finished piece is stored in _plines under its ID. Dictionary.Add throws
            // ArgumentException if two pieces share an ID.
            for (int i = 0; i < temp01.Count; i++) _plines.Add(temp01[i].ID, temp01[i]);

            // RemovePDotLine runs after _plines is filled, so it works on the complete set of
            // pieces and dots.
            RemovePDotLine();
            // _pdotsSave gets a new dictionary with the same entries. Later key additions or
            // removals in _pdots do not show in it, but the Lines lists are not cloned, so changes
            // made through a list are seen by both.
            _pdotsSave = new Dictionary<int, PDot>(this._pdots);
        }
        #endregion
	}
}
