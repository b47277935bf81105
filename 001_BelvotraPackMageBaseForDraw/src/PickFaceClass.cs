/*
 * Joins a set of short open segments into continuous chains, turns each chain into one virtual
 * line, and stitches that line into an existing plan graph of lines and dots. A first pass groups
 * ShortLineList entries into chains by exact end-point equality and matching PartsKind and
 * Attribute. A recursive trim pass then merges chains whose outer ends meet. Each chain gets fresh
 * end dots in _pdots and a virtual PLine, and each line in plineList is tested, by kind, for chain
 * ends lying on it: a hit reuses an existing end dot or splits the line at a new dot, after which
 * the chain's own dot is folded into the matched one. The caller's plineList and the shared _pdots
 * map are edited in place, while dName and lName are local copies that advance for each new dot
 * and line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    public partial class PickFaceClass
    {
        /// <summary>
        /// 处理配对短线段 (Process Paired Short Line Segments)
        /// </summary>
        /// <param name="dName">新建点的起始编号 (Starting ID for new dots)</param>
        /// <param name="lName">新建线段的起始编号 (Starting ID for new lines)</param>
        /// <param name="plineList">匹配后的开放线段集合 (Opened line segment set after matching)</param>
        private void EditShort(int dName, int lName, List<PLine> plineList)
        {
            // Chains under construction. Each inner list is a run of parts stored so that each
            // part's Edp equals the next part's Stp, letting the run read from head Stp to tail
            // Edp. Each part keeps the ID of its ShortLineList source in OldID, which is also the
            // index used to look it up in _partsList.
            List<List<PParts>> tline = new List<List<PParts>>();
            // Cleared when the current segment is taken by an existing chain, including when it is
            // dropped as a repeat of that chain's end part. If it is still true after the scan,
            // the segment opens a new chain.
            bool go = true;
            // Sample count passed to GetPolyFromArc and GetPolyFromEllipse when an arc or ellipse
            // piece is split. The samples next to each end of the result become the pieces'
            // StpNext and EdpNext.
            int circlenum = 32;             //取样精度 (Sampling precision)
            // Tolerance passed to every Equals2, CatchLine, CatchSLArc, CatchEllipse and
            // CatchPoint call below. The two chaining passes do not use it: they compare end
            // points with exact PointF equality, so ends that differ by any amount are not joined
            // there.
            float gapW = 0.05f;             //间隔容错数 (Interval Tolerance)
            // Working pieces of the plineList entry under test. It starts as that single line, and
            // each split replaces one piece with its two halves in place, so the pieces stay in
            // order from the line's start to its end.
            List<PLine> t = new List<PLine>();
            // Holds the current chain's virtual line. Its ends may be retargeted to matched dots
            // before it is appended to plineList at the end of the chain's pass.
            List<PLine> t2 = new List<PLine>();
            /************ 重绘匹配后的开放线段start ************/
            for (int i = 0; i < ShortLineList.Count; i++)
            {
                // Reset for each segment, since the previous segment may have cleared it.
                go = true;
                // Only the first chain in tline order that accepts the segment gets it. Within a
                // chain the four end tests run in a fixed order: head start against segment start,
                // head start against segment end, tail end against segment start, tail end against
                // segment end. Each test also needs the PartsKind and Attribute of the chain's end
                // part, looked up in _partsList by its OldID, to equal the segment's own.
                foreach (List<PParts> l in tline)
                {
                    if (l[0].Stp.Equals(ShortLineList[i].Stp) && _partsList[l[0].OldID].PartsKind == ShortLineList[i].PartsKind && _partsList[l[0].OldID].Attribute == ShortLineList[i].Attribute)
                    {
                        // The segment starts where the chain starts, so it is flipped and put in
                        // front: head A→B with segment A→C gives [C→A, A→B]. If the segment is A→B
                        // itself, the insert is skipped.
                        if (!l[0].Edp.Equals(ShortLineList[i].Edp)) l.Insert(0, new PParts { Stp = ShortLineList[i].Edp, Edp = ShortLineList[i].Stp, OldID = ShortLineList[i].ID });
                        // Cleared even when the insert above was skipped, so a repeated segment is
                        // dropped instead of opening a chain of its own.
                        go = false;
                        break;
                    }
                    if (l[0].Stp.Equals(ShortLineList[i].Edp) && _partsList[l[0].OldID].PartsKind == ShortLineList[i].PartsKind && _partsList[l[0].OldID].Attribute == ShortLineList[i].Attribute)
                    {
                        // The segment ends where the chain starts, so it goes in front unchanged:
                        // head A→B with segment X→A gives [X→A, A→B]. The segment B→A, which is
                        // the head run backwards, is skipped.
                        if (!l[0].Edp.Equals(ShortLineList[i].Stp)) l.Insert(0, new PParts { Stp = ShortLineList[i].Stp, Edp = ShortLineList[i].Edp, OldID = ShortLineList[i].ID });
                        go = false;
                        break;
                    }
                    if (l[l.Count - 1].Edp.Equals(ShortLineList[i].Stp) && _partsList[l[l.Count - 1].OldID].PartsKind == ShortLineList[i].PartsKind && _partsList[l[l.Count - 1].OldID].Attribute == ShortLineList[i].Attribute)
                    {
                        // The segment starts where the chain ends, so it is appended unchanged:
                        // tail B→C with segment C→D ends the chain in C→D. The segment C→B is
                        // skipped.
                        if (!l[l.Count - 1].Stp.Equals(ShortLineList[i].Edp)) l.Add(new PParts { Stp = ShortLineList[i].Stp, Edp = ShortLineList[i].Edp, OldID = ShortLineList[i].ID });
                        go = false;
                        break;
                    }
                    if (l[l.Count - 1].Edp.Equals(ShortLineList[i].Edp) && _partsList[l[l.Count - 1].OldID].PartsKind == ShortLineList[i].PartsKind && _partsList[l[l.Count - 1].OldID].Attribute == ShortLineList[i].Attribute)
                    {
                        // Both ends meet at the tail, so the segment is flipped before it is
                        // appended: tail B→C with segment D→C adds C→D. The segment B→C itself is
                        // skipped.
                        if (!l[l.Count - 1].Stp.Equals(ShortLineList[i].Stp)) l.Add(new PParts { Stp = ShortLineList[i].Edp, Edp = ShortLineList[i].Stp, OldID = ShortLineList[i].ID });
                        go = false;
                        break;
                    }
                }
                // No chain end fit, so the segment opens a new chain. Segments are taken in list
                // order, so a segment may start its own chain before its neighbours arrive, and a
                // segment touching two chains joins only one. The trim pass below joins such
                // chains.
                if (go) tline.Add(new List<PParts> { new PParts { Stp = ShortLineList[i].Stp, Edp = ShortLineList[i].Edp, OldID = ShortLineList[i].ID } });
            }
            /************ end ************/
            /************ 使开放线段连接到一起 start ************/
            //开着的线会发生连接……"_(°ω°」∠)_ (Open lines will connect...)
            if (tline.Count > 1)
            {
                // Assigned null first so that the lambda below can call itself through this
                // variable; C# does not let a local be read inside its own initializer.
                Action GoTrim = null;
                // Compares every pair of chains i < j at their outer ends, again requiring the end
                // parts' PartsKind and Attribute to match. On the first fit it moves chain j into
                // chain i, removes j and restarts the whole scan by recursing. Each merge shrinks
                // tline by one, so the recursion is at most tline.Count deep. A chain is never
                // compared with itself, so one whose head meets its own tail is left as it is and
                // is treated as closed later.
                GoTrim = new Action(() =>
                {
                    for (int i = 0; i < tline.Count; i++)
                    {
                        for (int j = i + 1; j < tline.Count; j++)
                        {
                            // The two heads meet, so chain j is turned around and placed in front
                            // of chain i.
                            if (tline[i][0].Stp.Equals(tline[j][0].Stp) && _partsList[tline[i][0].OldID].PartsKind == _partsList[tline[j][0].OldID].PartsKind && _partsList[tline[i][0].OldID].Attribute == _partsList[tline[j][0].OldID].Attribute)
                            {
                                // Inserting each part of j at index 0 in turn reverses their
                                // order, and each part is flipped: with i = [A→B] and j = [A→C,
                                // C→D], i becomes [C→A, A→B] and then [D→C, C→A, A→B].
                                foreach (PParts ppart in tline[j]) tline[i].Insert(0, new PParts { Stp = ppart.Edp, Edp = ppart.Stp, OldID = ppart.OldID });
                                tline.RemoveAt(j);
                                // The return after the recursive call ends this call's loops,
                                // which still hold indices from before the removal.
                                GoTrim();
                                return;
                            }
                            if (tline[i][0].Stp.Equals(tline[j][tline[j].Count - 1].Edp) && _partsList[tline[i][0].OldID].PartsKind == _partsList[tline[j][tline[j].Count - 1].OldID].PartsKind && _partsList[tline[i][0].OldID].Attribute == _partsList[tline[j][tline[j].Count - 1].OldID].Attribute)
                            {
                                // The head of i meets the tail of j, so j goes in front unchanged:
                                // j = [X→Y, Y→A] and i = [A→B] give [X→Y, Y→A, A→B].
                                tline[i].InsertRange(0, tline[j]);
                                tline.RemoveAt(j);
                                GoTrim();
                                return;
                            }
                            if (tline[i][tline[i].Count - 1].Edp.Equals(tline[j][0].Stp) && _partsList[tline[i][tline[i].Count - 1].OldID].PartsKind == _partsList[tline[j][0].OldID].PartsKind && _partsList[tline[i][tline[i].Count - 1].OldID].Attribute == _partsList[tline[j][0].OldID].Attribute)
                            {
                                // The tail of i meets the head of j, so j is appended unchanged: i
                                // = [A→B] and j = [B→C] give [A→B, B→C].
                                tline[i].AddRange(tline[j]);
                                tline.RemoveAt(j);
                                GoTrim();
                                return;
                            }
                            if (tline[i][tline[i].Count - 1].Edp.Equals(tline[j][tline[j].Count - 1].Edp) && _partsList[tline[i][tline[i].Count - 1].OldID].PartsKind == _partsList[tline[j][tline[j].Count - 1].OldID].PartsKind && _partsList[tline[i][tline[i].Count - 1].OldID].Attribute == _partsList[tline[j][tline[j].Count - 1].OldID].Attribute)
                            {
                                // The two tails meet. Enumerable.Reverse yields j's parts last to
                                // first without reordering tline[j] itself, and each part is
                                // flipped, so i = [A→B] and j = [C→D, D→B] become [A→B, B→D, D→C].
                                foreach (PParts ppart in Enumerable.Reverse(tline[j])) tline[i].Add(new PParts { Stp = ppart.Edp, Edp = ppart.Stp, OldID = ppart.OldID });
                                tline.RemoveAt(j);
                                GoTrim();
                                return;
                            }
                        }
                    }
                });
                // A single call merges until no pair of chain ends fits; the Count check above
                // skips it when there is nothing to merge.
                GoTrim();
            }
            /************ end ************/
            /************ 把等值拆成线段 start ************/
            foreach (List<PParts> pplist in tline)
            {
                // t2 is emptied for each chain and receives only the virtual line built below, so
                // the reconnect scans over it look at that one line.
                t2.Clear();
                // Fresh dots for the chain's two ends. Both IDs are drawn from dName before the
                // closed-chain check.
                PDot pdot1 = new PDot { ID = dName++, Pt = pplist[0].Stp, Lines = new List<int>() };
                PDot pdot2 = new PDot { ID = dName++, Pt = pplist[pplist.Count - 1].Edp, Lines = new List<int>() };
                // A chain whose first Stp exactly equals its last Edp is closed. Both ends then
                // use the first dot, the second dot object is dropped, and only one dot is
                // registered below.
                if (pplist[0].Stp.Equals(pplist[pplist.Count - 1].Edp)) pdot2 = pdot1;
                List<PointF> setPoints = new List<PointF>();
                List<int> oldIDs = new List<int>();
                // The point list runs through the whole chain, first Stp and then each part's Edp,
                // so n parts give n + 1 points: A→B, B→C, C→D gives [A, B, C, D]. oldIDs keeps
                // each part's source ID in chain order.
                setPoints.Add(pplist[0].Stp);
                foreach (PParts ss in pplist)
                {
                    setPoints.Add(ss.Edp);
                    oldIDs.Add(ss.OldID);
                }
                // The merged chain becomes one line flagged IsVirtual, with the first part's ID as
                // its OldID; when a later chain meets this line in plineList, the kind switch
                // reads that part's PartsKind. StpNext and EdpNext are picked by index. For five
                // parts P0→P1 … P4→P5 they are pplist[2].Edp = P3 and pplist[2].Stp = P2. For two
                // or three parts, StpNext is the last Edp and EdpNext the first Stp.
                PLine line = new PLine
                {
                    ID = lName++,
                    OldID = pplist[0].OldID,
                    IsVirtual = true,
                    OldIDs = oldIDs.ToList(),
                    Stp = pdot1.ID,
                    Edp = pdot2.ID,
                    StpNext = pplist.Count > 2 ? pplist[2].Edp : pplist[pplist.Count - 1].Edp,
                    EdpNext = pplist.Count > 3 ? pplist[pplist.Count - 3].Stp : pplist[0].Stp,
                    Points = setPoints.ToArray()
                };
                // Each end dot lists the new line in its Lines; for a closed chain the shared dot
                // lists it once.
                pdot1.Lines.Add(line.ID);
                if (pdot1.ID != pdot2.ID) pdot2.Lines.Add(line.ID);
                t2.Add(line);
                // The end dots go into the shared _pdots map before any line is tested, because
                // the reconnect steps below look them up through the virtual line's Stp and Edp.
                _pdots.Add(pdot1.ID, pdot1);
                if (pdot1.ID != pdot2.ID) _pdots.Add(pdot2.ID, pdot2);
                // Walks plineList from the back. A handled entry at j is replaced by its pieces,
                // inserted just after it, so walking down never revisits pieces made in this pass.
                // The start index is read per chain, so virtual lines appended by earlier chains
                // are tested too.
                for (int j = plineList.Count - 1; j >= 0; j--)
                {
                    // t restarts as just the line under test and collects its pieces if the line
                    // gets split.
                    t.Clear();
                    t.Add(plineList[j]);
                    // The line's kind is read from _partsList through its OldID; a kind with no
                    // case here leaves the line as it is.
                    switch (_partsList[plineList[j].OldID].PartsKind)
                    {
                        case Kind.polyline:
                            // A polyline tests both chain ends, with no filter first. An end that
                            // touches nothing leaves pindex at -1.
                            PointF[] p3s = new PointF[] { pplist[0].Stp, pplist[pplist.Count - 1].Edp };
                            for (int z = 0; z < p3s.Length; z++)
                            {
                                // Dot where this chain end joins the line, or -1 if it is neither
                                // at a piece's end dot nor on a piece.
                                int pindex = -1;
                                // Scans the pieces from the last back to the first. Unlike the
                                // other kinds, this scan does not stop at a match, so a hit on a
                                // lower piece overwrites pindex, and after a split it goes on with
                                // the pieces below the split one.
                                for (int i = t.Count - 1; i >= 0; i--)
                                {
                                    // End dots are tried first, start before end, by position
                                    // within gapW, so an end that already sits at a dot reuses
                                    // that dot instead of splitting the line.
                                    if (p3s[z].Equals2(_pdots[t[i].Stp].Pt, gapW))
                                    {
                                        pindex = t[i].Stp;
                                    }
                                    else if (p3s[z].Equals2(_pdots[t[i].Edp].Pt, gapW))
                                    {
                                        pindex = t[i].Edp;
                                    }
                                    else
                                    {
                                        //找线段 (Find line segment)
                                        PDot pp = new PDot { ID = dName++, Pt = p3s[z], Lines = new List<int>() };
                                        // ip1 walks the end vertex of each polyline segment. A dot
                                        // object pp is built before the walk and takes its ID from
                                        // dName, but it only enters _pdots when a split happens.
                                        for (int ip1 = 1; ip1 < t[i].Points.Length; ip1++)
                                        {
                                            // An interior vertex, never the first or last, that
                                            // lies within gapW of the chain end splits the
                                            // polyline at that vertex.
                                            if ((ip1 < t[i].Points.Length - 1) && pp.Pt.Equals2(t[i].Points[ip1], gapW))
                                            {
                                                List<PointF> l1 = new List<PointF>();
                                                List<PointF> l2 = new List<PointF>();
                                                // Both halves share the split vertex: Points [P0,
                                                // P1, P2, P3] split at ip1 = 2 give l1 = [P0, P1,
                                                // P2] and l2 = [P2, P3].
                                                for (int ip2 = 0; ip2 < t[i].Points.Length; ip2++)
                                                {
                                                    if (ip2 <= ip1) l1.Add(t[i].Points[ip2]);
                                                    if (ip2 >= ip1) l2.Add(t[i].Points[ip2]);
                                                }
                                                // pl1 keeps the old start dot and StpNext and ends
                                                // at pp, with EdpNext set to the vertex before the
                                                // split. pl2 starts at pp, with StpNext set to the
                                                // vertex after the split, and keeps the old end dot
                                                // and EdpNext. In the example above, pl1.EdpNext =
                                                // P1 and pl2.StpNext = P3.
                                                PLine pl1 = new PLine
                                                {
                                                    ID = lName++,
                                                    OldID = t[i].OldID,
                                                    Stp = t[i].Stp,
                                                    Edp = pp.ID,
                                                    StpNext = t[i].StpNext,
                                                    EdpNext = t[i].Points[ip1 - 1],
                                                    Points = l1.ToArray()
                                                };
                                                PLine pl2 = new PLine
                                                {
                                                    ID = lName++,
                                                    OldID = t[i].OldID,
                                                    Stp = pp.ID,
                                                    Edp = t[i].Edp,
                                                    StpNext = t[i].Points[ip1 + 1],
                                                    EdpNext = t[i].EdpNext,
                                                    Points = l2.ToArray()
                                                };
                                                // Graph bookkeeping: the old start dot trades the
                                                // split line's ID for pl1, the old end dot trades it
                                                // for pl2, and pp lists both halves. Each dot is
                                                // read from _pdots, changed and written back. If the
                                                // piece starts and ends at one dot, that dot ends up
                                                // listing both halves.
                                                PDot pdo = _pdots[t[i].Stp];
                                                if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                                pdo.Lines.Add(pl1.ID);
                                                _pdots[t[i].Stp] = pdo;
                                                pdo = _pdots[t[i].Edp];
                                                if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                                pdo.Lines.Add(pl2.ID);
                                                _pdots[t[i].Edp] = pdo;
                                                if (!pp.Lines.Contains(pl1.ID)) pp.Lines.Add(pl1.ID);
                                                if (!pp.Lines.Contains(pl2.ID)) pp.Lines.Add(pl2.ID);
                                                // Inserting after i and then removing i leaves pl1
                                                // at i and pl2 at i + 1, so t stays ordered from the
                                                // line's start to its end.
                                                t.Insert(i + 1, pl1);
                                                t.Insert(i + 2, pl2);
                                                t.RemoveAt(i);
                                                // Registers the new dot, replacing any entry already
                                                // stored under its ID.
                                                if (!_pdots.ContainsKey(pp.ID)) _pdots.Add(pp.ID, pp); else _pdots[pp.ID] = pp;
                                                // The new dot becomes the join point, and the break
                                                // leaves the segment walk.
                                                pindex = pp.ID;
                                                break;
                                            }
                                            else if (MouseControls.CatchLine(t[i].Points[ip1 - 1], t[i].Points[ip1], pp.Pt, gapW))
                                            {
                                                // CatchLine found the chain end on the segment from
                                                // Points[ip1 - 1] to Points[ip1]. If the end is
                                                // within gapW of either of those vertices, the
                                                // segment is passed over, leaving vertex hits to the
                                                // vertex test.
                                                if (pp.Pt.Equals2(t[i].Points[ip1 - 1], gapW) || pp.Pt.Equals2(t[i].Points[ip1], gapW)) continue;
                                                // Here the new point is added to both halves: Points
                                                // [P0, P1, P2, P3] with a hit X between P1 and P2
                                                // (ip1 = 2) give l1 = [P0, P1, X] and l2 = [X, P2,
                                                // P3].
                                                List<PointF> l1 = new List<PointF>();
                                                List<PointF> l2 = new List<PointF>();
                                                l2.Add(pp.Pt);
                                                for (int ip2 = 0; ip2 < t[i].Points.Length; ip2++)
                                                {
                                                    if (ip2 < ip1) l1.Add(t[i].Points[ip2]);
                                                    if (ip2 >= ip1) l2.Add(t[i].Points[ip2]);
                                                }
                                                l1.Add(pp.Pt);
                                                // pl1.EdpNext is the vertex before X (P1 above) and
                                                // pl2.StpNext is the vertex after it (P2): the
                                                // neighbours of the new dot along each half.
                                                PLine pl1 = new PLine
                                                {
                                                    ID = lName++,
                                                    OldID = t[i].OldID,
                                                    Stp = t[i].Stp,
                                                    Edp = pp.ID,
                                                    StpNext = t[i].StpNext,
                                                    EdpNext = t[i].Points[ip1 - 1],
                                                    Points = l1.ToArray()
                                                };
                                                PLine pl2 = new PLine
                                                {
                                                    ID = lName++,
                                                    OldID = t[i].OldID,
                                                    Stp = pp.ID,
                                                    Edp = t[i].Edp,
                                                    StpNext = t[i].Points[ip1],
                                                    EdpNext = t[i].EdpNext,
                                                    Points = l2.ToArray()
                                                };
                                                // Same dot bookkeeping as the vertex split above.
                                                PDot pdo = _pdots[t[i].Stp];
                                                if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                                pdo.Lines.Add(pl1.ID);
                                                _pdots[t[i].Stp] = pdo;
                                                pdo = _pdots[t[i].Edp];
                                                if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                                pdo.Lines.Add(pl2.ID);
                                                _pdots[t[i].Edp] = pdo;
                                                if (!pp.Lines.Contains(pl1.ID)) pp.Lines.Add(pl1.ID);
                                                if (!pp.Lines.Contains(pl2.ID)) pp.Lines.Add(pl2.ID);
                                                t.Insert(i + 1, pl1);
                                                t.Insert(i + 2, pl2);
                                                t.RemoveAt(i);
                                                if (!_pdots.ContainsKey(pp.ID)) _pdots.Add(pp.ID, pp); else _pdots[pp.ID] = pp;
                                                pindex = pp.ID;
                                                break;
                                            }
                                        }
                                    }
                                    // No join point, so this chain end stays on its own dot and
                                    // the virtual line is not attached to this line there.
                                    if (pindex == -1)
                                    {
                                        //找不到就断了 (If you can't find it, it's broken)
                                    }
                                    else
                                    {
                                        // Reconnect: the chain end is compared with the virtual
                                        // line's Stp dot first and its Edp dot second. For a
                                        // closed chain both are the same dot, so only the first
                                        // branch can run.
                                        for (int i2 = t2.Count - 1; i2 >= 0; i2--)//重画的线段
                                        {
                                            //如果匹配的线，跟预留的线一样，自我排除，不然会导致删除剩余的线 
                                            //(If the matching line is the same as the reserved line, self-exclusion, otherwise it will cause the remaining lines to be deleted)
                                            if (p3s[z].Equals2(_pdots[t2[i2].Stp].Pt, gapW))
                                            {
                                                if (!_pdots.ContainsKey(t2[i2].Stp)) { PLine moved = t2[i2]; moved.Stp = pindex; t2[i2] = moved; }
                                                else if (t2[i2].Stp != pindex)
                                                {
                                                    //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                    int s1 = t2[i2].Stp;
                                                    // Folds the virtual line's dot s1 into the matched
                                                    // dot pindex: each line ID listed on s1 is copied to
                                                    // pindex unless it is already there. The IDs go
                                                    // straight into the Lines list held by the pindex
                                                    // entry, so no write-back is done.
                                                    for (int i3 = 0; i3 < _pdots[s1].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s1].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s1].Lines[i3]);
                                                    // Retargets the virtual line itself; each entry is
                                                    // copied, changed and stored back into the list.
                                                    for (int i3 = 0; i3 < t2.Count; i3++)
                                                    {
                                                        if (t2[i3].Stp == s1) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                        if (t2[i3].Edp == s1) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                    }
                                                    //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                    //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                    for (int i3 = 0; i3 < plineList.Count; i3++)
                                                    {
                                                        // Retargets each plineList entry that ends on s1,
                                                        // including pieces spliced in earlier and virtual
                                                        // lines from earlier chains.
                                                        if (plineList[i3].Stp == s1) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                        if (plineList[i3].Edp == s1) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                    }
                                                    // t's pieces are separate entries that will replace
                                                    // plineList[j], so they need the same change, or the
                                                    // splice would bring s1 back.
                                                    for (int i3 = 0; i3 < t.Count; i3++)
                                                    {
                                                        if (t[i3].Stp == s1) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                        if (t[i3].Edp == s1) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                    }
                                                    // s1 is removed only after its references in t2,
                                                    // plineList and t have moved. When several lines
                                                    // meet the chain at the same place, each later match
                                                    // folds the previous dot into the new one, so they
                                                    // collapse onto a single dot.
                                                    _pdots.Remove(s1);
                                                }
                                                // Stops after the first end of the virtual line that
                                                // matches.
                                                break;
                                            }
                                            else if (p3s[z].Equals2(_pdots[t2[i2].Edp].Pt, gapW))
                                            {
                                                if (!_pdots.ContainsKey(t2[i2].Edp)) { PLine moved = t2[i2]; moved.Edp = pindex; t2[i2] = moved; }
                                                else if (t2[i2].Edp != pindex)
                                                {
                                                    //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                    int s1 = t2[i2].Edp;
                                                    // Same fold as above, applied to the virtual line's
                                                    // end dot.
                                                    for (int i3 = 0; i3 < _pdots[s1].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s1].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s1].Lines[i3]);
                                                    for (int i3 = 0; i3 < t2.Count; i3++)
                                                    {
                                                        if (t2[i3].Stp == s1) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                        if (t2[i3].Edp == s1) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                    }
                                                    //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                    //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                    for (int i3 = 0; i3 < plineList.Count; i3++)
                                                    {
                                                        if (plineList[i3].Stp == s1) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                        if (plineList[i3].Edp == s1) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                    }
                                                    for (int i3 = 0; i3 < t.Count; i3++)
                                                    {
                                                        if (t[i3].Stp == s1) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                        if (t[i3].Edp == s1) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                    }
                                                    _pdots.Remove(s1);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            //将所有重绘线加入到平面图原本的素材中 (Add all redrawn lines to the original material of the plan)
                            for (int i = 0; i < t.Count; i++) plineList.Insert(j + i + 1, t[i]);
                            plineList.RemoveAt(j);
                            break;
                        case Kind.line:
                            // A straight line only considers chain ends that CatchLine finds on
                            // it, tested between the positions of its start and end dots; the
                            // chain's first end is checked before its last.
                            List<PointF> ps = new List<PointF>();
                            if (MouseControls.CatchLine(_pdots[plineList[j].Stp].Pt, _pdots[plineList[j].Edp].Pt, pplist[0].Stp, gapW)) ps.Add(pplist[0].Stp);
                            if (MouseControls.CatchLine(_pdots[plineList[j].Stp].Pt, _pdots[plineList[j].Edp].Pt, pplist[pplist.Count - 1].Edp, gapW)) ps.Add(pplist[pplist.Count - 1].Edp);
                            // Neither chain end is on the line. The break leaves the switch before
                            // the splice, so plineList[j] stays exactly as it was.
                            if (ps.Count < 1)
                            {
                                //啥也没有 (Nothing found)
                                break;
                            }
                            for (int z = 0; z < ps.Count; z++)
                            {
                                int pindex = -1;
                                // This scan stops at the first piece, counting from the back,
                                // whose end dot or body matches.
                                for (int i = t.Count - 1; i >= 0; i--)
                                {
                                    if (ps[z].Equals2(_pdots[t[i].Stp].Pt, gapW))
                                    {
                                        pindex = t[i].Stp;
                                        break;
                                    }
                                    else if (ps[z].Equals2(_pdots[t[i].Edp].Pt, gapW))
                                    {
                                        pindex = t[i].Edp;
                                        break;
                                    }
                                    else if (MouseControls.CatchLine(_pdots[t[i].Stp].Pt, _pdots[t[i].Edp].Pt, ps[z], gapW))
                                    {
                                        //在线上了 则建立新点 断开当前线 (When it was on the line, a new point was created to disconnect the current line)
                                        PDot pp = new PDot { ID = dName++, Pt = ps[z], Lines = new List<int>() };
                                        // Straight pieces carry no Points. Each piece's StpNext is
                                        // its own far end and its EdpNext its own near end, so a
                                        // line S→E split at X gives pl1 S→X with StpNext X and
                                        // EdpNext S, and pl2 X→E with StpNext E and EdpNext X.
                                        PLine pl1 = new PLine
                                        {
                                            ID = lName++,
                                            OldID = t[i].OldID,
                                            Stp = t[i].Stp,
                                            Edp = pp.ID,
                                            StpNext = ps[z],
                                            EdpNext = _pdots[t[i].Stp].Pt
                                        };
                                        PLine pl2 = new PLine
                                        {
                                            ID = lName++,
                                            OldID = t[i].OldID,
                                            Stp = pp.ID,
                                            Edp = t[i].Edp,
                                            StpNext = _pdots[t[i].Edp].Pt,
                                            EdpNext = ps[z]
                                        };
                                        // Same dot bookkeeping as in the polyline case: the old
                                        // end dots trade the split ID for the matching half.
                                        PDot pdo = _pdots[t[i].Stp];
                                        if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                        pdo.Lines.Add(pl1.ID);
                                        _pdots[t[i].Stp] = pdo;
                                        pdo = _pdots[t[i].Edp];
                                        if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                        pdo.Lines.Add(pl2.ID);
                                        _pdots[t[i].Edp] = pdo;
                                        pp.Lines.Add(pl1.ID);
                                        pp.Lines.Add(pl2.ID);
                                        t.Insert(i + 1, pl1);
                                        t.Insert(i + 2, pl2);
                                        t.RemoveAt(i);
                                        // pp's ID was just drawn from dName and is added as a new
                                        // entry.
                                        _pdots.Add(pp.ID, pp);
                                        pindex = pp.ID;
                                        break;
                                    }
                                }
                                if (pindex == -1)
                                {
                                    //找不到就断了 (If you can't find it, it's broken)
                                }
                                else
                                {
                                    // Same reconnect as for polylines: the virtual line's dot at
                                    // this position is folded into pindex.
                                    for (int i2 = t2.Count - 1; i2 >= 0; i2--)//重画的线段
                                    {
                                        //如果匹配的线，跟预留的线一样，自我排除，不然会导致删除剩余的线 
                                        //(If the matching line is the same as the reserved line, self-exclusion, otherwise it will cause the remaining lines to be deleted)
                                        if (ps[z].Equals2(_pdots[t2[i2].Stp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Stp)) { PLine moved = t2[i2]; moved.Stp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Stp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s1 = t2[i2].Stp;
                                                for (int i3 = 0; i3 < _pdots[s1].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s1].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s1].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s1) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s1) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s1) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s1) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s1) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s1) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s1);
                                            }
                                            break;
                                        }
                                        else if (ps[z].Equals2(_pdots[t2[i2].Edp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Edp)) { PLine moved = t2[i2]; moved.Edp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Edp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s2 = t2[i2].Edp;
                                                // Fold of the virtual line's end dot, identical to
                                                // the start-dot fold above.
                                                for (int i3 = 0; i3 < _pdots[s2].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s2].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s2].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s2) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s2) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s2) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s2) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s2) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s2) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s2);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            //将所有重绘线加入到平面图原本的素材中 (Add all redrawn lines to the original material of the plan)
                            for (int i = 0; i < t.Count; i++) plineList.Insert(j + i + 1, t[i]);
                            plineList.RemoveAt(j);
                            break;
                        case Kind.arc:
                            List<PointF> ps2 = new List<PointF>();
                            // An arc considers a chain end only when CatchSLArc accepts it. The
                            // call gets the end dot's position before the start dot's, the part's
                            // centre Ctp, the point, the IsItLargeArc flag worked out from centre,
                            // start, end and the stored IsLagArc, the radius R, and gapW.
                            if (MouseControls.CatchSLArc(_pdots[plineList[j].Edp].Pt, _pdots[plineList[j].Stp].Pt, _partsList[plineList[j].OldID].Ctp, pplist[0].Stp, UiMath.IsItLargeArc(_partsList[plineList[j].OldID].Ctp, _pdots[plineList[j].Stp].Pt, _pdots[plineList[j].Edp].Pt, _partsList[plineList[j].OldID].IsLagArc), _partsList[plineList[j].OldID].R, gapW)) ps2.Add(pplist[0].Stp);
                            if (MouseControls.CatchSLArc(_pdots[plineList[j].Edp].Pt, _pdots[plineList[j].Stp].Pt, _partsList[plineList[j].OldID].Ctp, pplist[pplist.Count - 1].Edp, UiMath.IsItLargeArc(_partsList[plineList[j].OldID].Ctp, _pdots[plineList[j].Stp].Pt, _pdots[plineList[j].Edp].Pt, _partsList[plineList[j].OldID].IsLagArc), _partsList[plineList[j].OldID].R, gapW)) ps2.Add(pplist[pplist.Count - 1].Edp);
                            // Neither chain end is on the arc, so the line is left untouched and
                            // the splice is skipped.
                            if (ps2.Count < 1)
                            {
                                //啥也没有 (Nothing found)
                                break;
                            }
                            for (int z = 0; z < ps2.Count; z++)
                            {
                                int pindex = -1;
                                // This scan stops at the first piece, counting from the back,
                                // whose end dot or arc body matches.
                                for (int i = t.Count - 1; i >= 0; i--)
                                {
                                    if (ps2[z].Equals2(_pdots[t[i].Stp].Pt, gapW))
                                    {
                                        pindex = t[i].Stp;
                                        break;
                                    }
                                    else if (ps2[z].Equals2(_pdots[t[i].Edp].Pt, gapW))
                                    {
                                        pindex = t[i].Edp;
                                        break;
                                    }
                                    else if (MouseControls.CatchSLArc(_pdots[t[i].Edp].Pt, _pdots[t[i].Stp].Pt, _partsList[t[i].OldID].Ctp, ps2[z], UiMath.IsItLargeArc(_partsList[t[i].OldID].Ctp, _pdots[t[i].Stp].Pt, _pdots[t[i].Edp].Pt, _partsList[t[i].OldID].IsLagArc), _partsList[t[i].OldID].R, gapW))
                                    {
                                        //在线上了 则建立新点 断开当前线 (When it was on the line, a new point was created to disconnect the current line)
                                        PDot pp = new PDot { ID = dName++, Pt = ps2[z], Lines = new List<int>() };
                                        // Samples the part's arc with circlenum points, from the
                                        // angle of the piece's start dot to that of the new dot,
                                        // about Ctp with radius R. Only ppf[1] and ppf[ppf.Length
                                        // - 2], the samples beside each end, are kept, as pl1's
                                        // StpNext and EdpNext. The part is read through
                                        // plineList[j].OldID, which each piece in t shares.
                                        PointF[] ppf = SLDrawExp.GetPolyFromArc(circlenum, _partsList[plineList[j].OldID].R, UiMath.PointAngle(_partsList[plineList[j].OldID].Ctp, _pdots[t[i].Stp].Pt), UiMath.PointAngle(_partsList[plineList[j].OldID].Ctp, pp.Pt), _partsList[plineList[j].OldID].Ctp, _partsList[plineList[j].OldID].IsLagArc);
                                        PLine pl1 = new PLine
                                        {
                                            ID = lName++,
                                            OldID = t[i].OldID,
                                            Stp = t[i].Stp,
                                            Edp = pp.ID,
                                            StpNext = ppf[1],
                                            EdpNext = ppf[ppf.Length - 2]
                                        };
                                        // Second half, sampled from the new dot's angle to the end
                                        // dot's angle, giving pl2's end neighbours the same way.
                                        ppf = SLDrawExp.GetPolyFromArc(circlenum, _partsList[plineList[j].OldID].R, UiMath.PointAngle(_partsList[plineList[j].OldID].Ctp, pp.Pt), UiMath.PointAngle(_partsList[plineList[j].OldID].Ctp, _pdots[t[i].Edp].Pt), _partsList[plineList[j].OldID].Ctp, _partsList[plineList[j].OldID].IsLagArc);
                                        PLine pl2 = new PLine
                                        {
                                            ID = lName++,
                                            OldID = t[i].OldID,
                                            Stp = pp.ID,
                                            Edp = t[i].Edp,
                                            StpNext = ppf[1],
                                            EdpNext = ppf[ppf.Length - 2]
                                        };
                                        // Same dot bookkeeping as the other splits: end dots trade
                                        // the split ID for the matching half, and the new dot
                                        // lists both.
                                        PDot pdo = _pdots[t[i].Stp];
                                        if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                        pdo.Lines.Add(pl1.ID);
                                        _pdots[t[i].Stp] = pdo;
                                        pdo = _pdots[t[i].Edp];
                                        if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                        pdo.Lines.Add(pl2.ID);
                                        _pdots[t[i].Edp] = pdo;
                                        pp.Lines.Add(pl1.ID);
                                        pp.Lines.Add(pl2.ID);
                                        t.Insert(i + 1, pl1);
                                        t.Insert(i + 2, pl2);
                                        t.RemoveAt(i);
                                        _pdots.Add(pp.ID, pp);
                                        pindex = pp.ID;
                                        break;
                                    }
                                }
                                if (pindex == -1)
                                {
                                    //找不到就断了 (If you can't find it, it's broken)
                                }
                                else
                                {
                                    // Same reconnect as for polylines and lines.
                                    for (int i2 = t2.Count - 1; i2 >= 0; i2--)//重画的线段
                                    {
                                        //如果匹配的线，跟预留的线一样，自我排除，不然会导致删除剩余的线 
                                        //(If the matching line is the same as the reserved line, self-exclusion, otherwise it will cause the remaining lines to be deleted)
                                        if (ps2[z].Equals2(_pdots[t2[i2].Stp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Stp)) { PLine moved = t2[i2]; moved.Stp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Stp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s1 = t2[i2].Stp;
                                                for (int i3 = 0; i3 < _pdots[s1].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s1].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s1].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s1) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s1) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s1) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s1) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s1) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s1) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s1);
                                            }
                                            break;
                                        }
                                        else if (ps2[z].Equals2(_pdots[t2[i2].Edp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Edp)) { PLine moved = t2[i2]; moved.Edp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Edp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s2 = t2[i2].Edp;
                                                // Fold of the virtual line's end dot into pindex,
                                                // with the same retargeting steps.
                                                for (int i3 = 0; i3 < _pdots[s2].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s2].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s2].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s2) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s2) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s2) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s2) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s2) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s2) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s2);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            //将所有重绘线加入到平面图原本的素材中 (Add all redrawn lines to the original material of the plan)
                            for (int i = 0; i < t.Count; i++) plineList.Insert(j + i + 1, t[i]);
                            // Splices the arc pieces in after j and drops the original.
                            plineList.RemoveAt(j);
                            break;
                        case Kind.bezier:
                            List<PointF> ps3 = new List<PointF>();
                            // A bezier is never split. A chain end counts only when CatchPoint
                            // finds it within gapW of the bezier's start or end dot, and what is
                            // collected is that dot's own position, not the chain end.
                            if (MouseControls.CatchPoint(pplist[0].Stp, _pdots[plineList[j].Stp].Pt, gapW) || MouseControls.CatchPoint(pplist[pplist.Count - 1].Edp, _pdots[plineList[j].Stp].Pt, gapW)) ps3.Add(_pdots[plineList[j].Stp].Pt);
                            if (MouseControls.CatchPoint(pplist[0].Stp, _pdots[plineList[j].Edp].Pt, gapW) || MouseControls.CatchPoint(pplist[pplist.Count - 1].Edp, _pdots[plineList[j].Edp].Pt, gapW)) ps3.Add(_pdots[plineList[j].Edp].Pt);
                            // Neither chain end is near the bezier's end dots, so the line is left
                            // untouched.
                            if (ps3.Count < 1)
                            {
                                //啥也没有 (Nothing found)
                                break;
                            }
                            for (int z = 0; z < ps3.Count; z++)
                            {
                                int pindex = -1;
                                // With no split, t holds only the bezier, so this finds its start
                                // or end dot.
                                for (int i = t.Count - 1; i >= 0; i--)
                                {
                                    if (ps3[z].Equals2(_pdots[t[i].Stp].Pt, gapW))
                                    {
                                        pindex = t[i].Stp;
                                        break;
                                    }
                                    else if (ps3[z].Equals2(_pdots[t[i].Edp].Pt, gapW))
                                    {
                                        pindex = t[i].Edp;
                                        break;
                                    }
                                }
                                if (pindex == -1)
                                {
                                    //找不到就断了 (If you can't find it, it's broken)
                                }
                                else
                                {
                                    // The reconnect uses the bezier dot's position, so the virtual
                                    // line's dots are matched against that spot rather than
                                    // against the chain end.
                                    for (int i2 = t2.Count - 1; i2 >= 0; i2--)//重画的线段
                                    {
                                        //如果匹配的线，跟预留的线一样，自我排除，不然会导致删除剩余的线 
                                        //(If the matching line is the same as the reserved line, self-exclusion, otherwise it will cause the remaining lines to be deleted)
                                        if (ps3[z].Equals2(_pdots[t2[i2].Stp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Stp)) { PLine moved = t2[i2]; moved.Stp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Stp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s1 = t2[i2].Stp;
                                                for (int i3 = 0; i3 < _pdots[s1].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s1].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s1].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s1) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s1) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s1) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s1) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s1) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s1) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s1);
                                            }
                                            break;
                                        }
                                        else if (ps3[z].Equals2(_pdots[t2[i2].Edp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Edp)) { PLine moved = t2[i2]; moved.Edp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Edp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s1 = t2[i2].Edp;
                                                for (int i3 = 0; i3 < _pdots[s1].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s1].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s1].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s1) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s1) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s1) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s1) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s1) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s1) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s1);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            //将所有重绘线加入到平面图原本的素材中 (Add all redrawn lines to the original material of the plan)
                            for (int i = 0; i < t.Count; i++) plineList.Insert(j + i + 1, t[i]);
                            // Puts the bezier back, with any ends retargeted by the fold.
                            plineList.RemoveAt(j);
                            break;
                        case Kind.ellipse:
                            List<PointF> ps4 = new List<PointF>();
                            // An ellipse piece considers a chain end only when CatchEllipse
                            // accepts it, given the start and end dot positions, the part's Ctp,
                            // C1 and R, the point, and gapW.
                            if (MouseControls.CatchEllipse(_pdots[plineList[j].Stp].Pt, _pdots[plineList[j].Edp].Pt, _partsList[plineList[j].OldID].Ctp, _partsList[plineList[j].OldID].C1, _partsList[plineList[j].OldID].R, pplist[0].Stp, gapW)) ps4.Add(pplist[0].Stp);
                            if (MouseControls.CatchEllipse(_pdots[plineList[j].Stp].Pt, _pdots[plineList[j].Edp].Pt, _partsList[plineList[j].OldID].Ctp, _partsList[plineList[j].OldID].C1, _partsList[plineList[j].OldID].R, pplist[pplist.Count - 1].Edp, gapW)) ps4.Add(pplist[pplist.Count - 1].Edp);
                            if (ps4.Count < 1)
                            {
                                //啥也没有 (Nothing found)
                                break;
                            }
                            for (int z = 0; z < ps4.Count; z++)
                            {
                                int pindex = -1;
                                // This scan stops at the first piece, counting from the back,
                                // whose end dot or curve matches.
                                for (int i = t.Count - 1; i >= 0; i--)
                                {
                                    if (ps4[z].Equals2(_pdots[t[i].Stp].Pt, gapW))
                                    {
                                        pindex = t[i].Stp;
                                        break;
                                    }
                                    else if (ps4[z].Equals2(_pdots[t[i].Edp].Pt, gapW))
                                    {
                                        pindex = t[i].Edp;
                                        break;
                                    }
                                    else if (MouseControls.CatchEllipse(_pdots[t[i].Stp].Pt, _pdots[t[i].Edp].Pt, _partsList[t[i].OldID].Ctp, _partsList[t[i].OldID].C1, _partsList[t[i].OldID].R, ps4[z], gapW))
                                    {
                                        //在线上了 则建立新点 断开当前线 (When it was on the line, a new point was created to disconnect the current line)
                                        PDot pp = new PDot { ID = dName++, Pt = ps4[z], Lines = new List<int>() };
                                        // Out buffer filled by GetPolyFromEllipse; its second and
                                        // second-to-last entries become the pieces' StpNext and
                                        // EdpNext.
                                        PointF[] pxList;
                                        // Angles of the start dot, the new dot and the end dot, as
                                        // given by PointEllipseAngle for the part's Ctp and C1.
                                        // The halves are sampled from ang1 to ang2 and from ang2
                                        // to ang3.
                                        float ang1 = (float)UiMath.PointEllipseAngle(_partsList[t[i].OldID].Ctp.X, _partsList[t[i].OldID].Ctp.Y, _pdots[t[i].Stp].Pt.X, _pdots[t[i].Stp].Pt.Y, _partsList[t[i].OldID].C1.X, _partsList[t[i].OldID].C1.Y);
                                        float ang2 = (float)UiMath.PointEllipseAngle(_partsList[t[i].OldID].Ctp.X, _partsList[t[i].OldID].Ctp.Y, pp.Pt.X, pp.Pt.Y, _partsList[t[i].OldID].C1.X, _partsList[t[i].OldID].C1.Y);
                                        float ang3 = (float)UiMath.PointEllipseAngle(_partsList[t[i].OldID].Ctp.X, _partsList[t[i].OldID].Ctp.Y, _pdots[t[i].Edp].Pt.X, _pdots[t[i].Edp].Pt.Y, _partsList[t[i].OldID].C1.X, _partsList[t[i].OldID].C1.Y);
                                        // Unlike arc pieces, ellipse halves keep the sampled ppf
                                        // as their Points.
                                        PointF[] ppf = SLDrawExp.GetPolyFromEllipse(circlenum, _partsList[t[i].OldID].Ctp.X, _partsList[t[i].OldID].Ctp.Y, _partsList[t[i].OldID].C1.X, _partsList[t[i].OldID].C1.Y, _partsList[t[i].OldID].R, ang1, ang2, 1, out pxList);
                                        PLine pl1 = new PLine
                                        {
                                            ID = lName++,
                                            OldID = t[i].OldID,
                                            Stp = t[i].Stp,
                                            Edp = pp.ID,
                                            StpNext = pxList[1],
                                            EdpNext = pxList[pxList.Length - 2],
                                            Points = ppf
                                        };
                                        ppf = SLDrawExp.GetPolyFromEllipse(circlenum, _partsList[t[i].OldID].Ctp.X, _partsList[t[i].OldID].Ctp.Y, _partsList[t[i].OldID].C1.X, _partsList[t[i].OldID].C1.Y, _partsList[t[i].OldID].R, ang2, ang3, 1, out pxList);
                                        PLine pl2 = new PLine
                                        {
                                            ID = lName++,
                                            OldID = t[i].OldID,
                                            Stp = pp.ID,
                                            Edp = t[i].Edp,
                                            StpNext = pxList[1],
                                            EdpNext = pxList[pxList.Length - 2],
                                            Points = ppf
                                        };
                                        // Same dot bookkeeping as the other splits.
                                        PDot pdo = _pdots[t[i].Stp];
                                        if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                        pdo.Lines.Add(pl1.ID);
                                        _pdots[t[i].Stp] = pdo;
                                        pdo = _pdots[t[i].Edp];
                                        if (pdo.Lines.Contains(t[i].ID)) pdo.Lines.Remove(t[i].ID);
                                        pdo.Lines.Add(pl2.ID);
                                        _pdots[t[i].Edp] = pdo;
                                        pp.Lines.Add(pl1.ID);
                                        pp.Lines.Add(pl2.ID);
                                        t.Insert(i + 1, pl1);
                                        t.Insert(i + 2, pl2);
                                        t.RemoveAt(i);
                                        _pdots.Add(pp.ID, pp);
                                        pindex = pp.ID;
                                        break;
                                    }
                                }
                                if (pindex == -1)
                                {
                                    //找不到就断了 (If you can't find it, it's broken)
                                }
                                else
                                {
                                    // Same reconnect as for the other kinds.
                                    for (int i2 = t2.Count - 1; i2 >= 0; i2--)//重画的线段
                                    {
                                        //如果匹配的线，跟预留的线一样，自我排除，不然会导致删除剩余的线 
                                        //(If the matching line is the same as the reserved line, self-exclusion, otherwise it will cause the remaining lines to be deleted)
                                        if (ps4[z].Equals2(_pdots[t2[i2].Stp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Stp)) { PLine moved = t2[i2]; moved.Stp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Stp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s1 = t2[i2].Stp;
                                                for (int i3 = 0; i3 < _pdots[s1].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s1].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s1].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s1) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s1) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s1) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s1) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s1) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s1) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s1);
                                            }
                                            break;
                                        }
                                        else if (ps4[z].Equals2(_pdots[t2[i2].Edp].Pt, gapW))
                                        {
                                            if (!_pdots.ContainsKey(t2[i2].Edp)) { PLine moved = t2[i2]; moved.Edp = pindex; t2[i2] = moved; }
                                            else if (t2[i2].Edp != pindex)
                                            {
                                                //将旧点的线段并入匹配点 (Move the old dot's lines to the matched dot)
                                                int s2 = t2[i2].Edp;
                                                // Fold of the virtual line's end dot into pindex.
                                                for (int i3 = 0; i3 < _pdots[s2].Lines.Count; i3++) if (!_pdots[pindex].Lines.Contains(_pdots[s2].Lines[i3])) _pdots[pindex].Lines.Add(_pdots[s2].Lines[i3]);
                                                for (int i3 = 0; i3 < t2.Count; i3++)
                                                {
                                                    if (t2[i3].Stp == s2) { PLine moved = t2[i3]; moved.Stp = pindex; t2[i3] = moved; }
                                                    if (t2[i3].Edp == s2) { PLine moved = t2[i3]; moved.Edp = pindex; t2[i3] = moved; }
                                                }
                                                //所有旧线段和开放线段，两端如果有一样的话，连接起来 
                                                //(All old line segments and open line segments, if there are the same ends, connect them together)
                                                for (int i3 = 0; i3 < plineList.Count; i3++)
                                                {
                                                    if (plineList[i3].Stp == s2) { PLine moved = plineList[i3]; moved.Stp = pindex; plineList[i3] = moved; }
                                                    if (plineList[i3].Edp == s2) { PLine moved = plineList[i3]; moved.Edp = pindex; plineList[i3] = moved; }
                                                }
                                                for (int i3 = 0; i3 < t.Count; i3++)
                                                {
                                                    if (t[i3].Stp == s2) { PLine moved = t[i3]; moved.Stp = pindex; t[i3] = moved; }
                                                    if (t[i3].Edp == s2) { PLine moved = t[i3]; moved.Edp = pindex; t[i3] = moved; }
                                                }
                                                _pdots.Remove(s2);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            //将所有重绘线加入到平面图原本的素材中 (Add all redrawn lines to the original material of the plan)
                            for (int i = 0; i < t.Count; i++) plineList.Insert(j + i + 1, t[i]);
                            // Splices the ellipse pieces in after j and drops the original.
                            plineList.RemoveAt(j);
                            break;
                    }
                }
                // After the existing lines have been tested, the chain's virtual line is appended,
                // carrying any ends retargeted to matched dots. The next chain's pass over
                // plineList includes it, so later chains can join or split it.
                for (int i = 0; i < t2.Count; i++) plineList.Add(t2[i]);
            }
            /************ end ************/
        }
    }
}
