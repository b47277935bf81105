/*
 * Merges the short lines in _shortLineList into the line network held in plineList and _pdots.
 * First, the short lines are strung into chains of PParts whose ends meet and whose source parts
 * share PartsKind and Attribute. Chains that touch end to end are then stitched together. Each
 * chain becomes one virtual PLine with a new start dot and end dot, or a single shared dot when it
 * closes on itself. Every existing line of a handled kind is then tested against the chain's two
 * ends. Where an end falls inside a line, that line is split at a new dot; where it meets an
 * existing dot, the chain's dot is folded into it so all references use one dot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.FsLib;
using Belvotra.PackMage.Common;
namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
	/// <summary>
	/// dName and lName are the next free dot ID and line ID; each new PDot or PLine takes the
	/// current value and increments it. plineList is edited in place: lines cut by a chain end are
	/// replaced by their pieces, and each chain's virtual line is appended. _pdots changes as dots
	/// are added, relinked, merged and removed.
	/// </summary>
	private void EditShort(int dName, int lName, List<PLine> plineList)
	{


	    // Each inner list is a chain in which every part's Edp meets the next part's Stp, so a
	    // chain runs from chain[0].Stp to its last part's Edp. A part may be stored reversed
	    // relative to the short line it copies; OldID keeps the source line's ID either way.
	    List<List<PParts>> tline = new List<List<PParts>>();
	    // b stays true while the current short line has not joined any chain.
	    bool b = true;
	    for (int i = 0; i < _shortLineList.Count; i++)
	    {
		// Reset for every short line, so each one either joins exactly one chain or starts a new
		// one.
		b = true;
		foreach (List<PParts> pline in tline)
		{
		    // A short line may join a chain only at the chain's first Stp or its last Edp. The
		    // part at that end must come from a source part with the same PartsKind and Attribute,
		    // looked up in _partsList by OldID. Four end pairings are tried in this order, and the
		    // first match wins.
		    if (pline[0].Stp.IsEquals(_shortLineList[i].Stp) && _partsList[pline[0].OldID].PartsKind ==
			_shortLineList[i].PartsKind && _partsList[pline[0].OldID].Attribute == _shortLineList[i].Attribute)
		    {
			// If the first part already spans the same two points, the short line is a duplicate:
			// it is dropped but still counted as joined. Otherwise it is stored reversed so its
			// Edp lands on the chain start. Example: a chain starting at (0,0) and a short line
			// (0,0)→(5,0) give a new first part (5,0)→(0,0).
			if (!pline[0].Edp.IsEquals(_shortLineList[i].Edp))
			{
			    pline.Insert(0,
				new PParts()
				{
				    Stp = _shortLineList[i].Edp,
				    Edp = _shortLineList[i].Stp,
				    OldID = _shortLineList[i].ID
				});
			}
			// The line is consumed, so no later chain is tried; a line that could have joined two
			// chains joins only the first, which GoTrim later makes up for.
			b = false;
			break;
		    }
		    // The short line ends at the chain start, so it is prepended in its own direction
		    // unless it repeats the first part backwards.
		    if (pline[0].Stp.IsEquals(_shortLineList[i].Edp) && _partsList[pline[0].OldID].PartsKind == _shortLineList[i].PartsKind && _partsList[pline[0].OldID].Attribute == _shortLineList[i].Attribute)
		    {
			if (!pline[0].Edp.IsEquals(_shortLineList[i].Stp))
			{
			    pline.Insert(0,
				new PParts()
				{
				    Stp = _shortLineList[i].Stp,
				    Edp = _shortLineList[i].Edp,
				    OldID = _shortLineList[i].ID
				});
			}
			b = false;
			break;
		    }
		    // The short line starts at the chain end, so it is appended as it is, again unless it
		    // repeats the last part.
		    if (pline[pline.Count - 1].Edp.IsEquals(_shortLineList[i].Stp) && _partsList[pline[pline.Count - 1].OldID].PartsKind == _shortLineList[i].PartsKind && _partsList[pline[pline.Count - 1].OldID].Attribute == _shortLineList[i].Attribute)
		    {
			if (!pline[pline.Count - 1].Stp.IsEquals(_shortLineList[i].Edp))
			{
			    pline.Add(new PParts()
			       {
				   Stp = _shortLineList[i].Stp,
				   Edp = _shortLineList[i].Edp,
				   OldID = _shortLineList[i].ID
			       });
			}
			b = false;
			break;
		    }
		    // Both end at the same point: the short line is appended reversed, so the chain still
		    // runs continuously from start to end.
		    if (pline[pline.Count - 1].Edp.IsEquals(_shortLineList[i].Edp) && _partsList[pline[pline.Count - 1].OldID].PartsKind == _shortLineList[i].PartsKind && _partsList[pline[pline.Count - 1].OldID].Attribute == _shortLineList[i].Attribute)
		    {
			if (!pline[pline.Count - 1].Stp.IsEquals(_shortLineList[i].Stp))
			{
			    pline.Add(new PParts()
			       {
				   Stp = _shortLineList[i].Edp,
				   Edp = _shortLineList[i].Stp,
				   OldID = _shortLineList[i].ID
			       });
			}
			b = false;
			break;
		    }
		}
		// No chain matched: start a new chain holding this short line in its stored direction.
		if (b)
		{
		    tline.Add(new List<PParts>()
		       {
			   new PParts()
			       {
				   Stp = _shortLineList[i].Stp,
				   Edp = _shortLineList[i].Edp,
				   OldID = _shortLineList[i].ID
			       }
		       });
		}
	    }
	    // Single-pass joining depends on the order of _shortLineList, so separate chains can still
	    // touch; GoTrim stitches them. With one chain there is nothing to stitch.
	    if (tline.Count > 1)
	    {
		// The lambda variable is assigned null first so the body can call itself; C# needs the
		// variable definitely assigned before the lambda refers to it.
		Action GoTrim = null;
		GoTrim = () =>
		    {
			// Every pair of chains, i before o, is compared at four end pairings with the same
			// PartsKind and Attribute test. After one merge, chain o is removed and the whole scan
			// restarts by recursion, because indexes past o have shifted. Each merge removes a
			// chain, so at most Count-1 merges happen, and the call returns when no pair matches.
			for (int i = 0; i < tline.Count; i++)
			{
			    for (int o = i + 1; o < tline.Count; o++)
			    {
				// Both chains start at the same point. Each part of o is reversed and inserted at
				// the front in turn, so the last one inserted sits first. Example: o = [A→B, B→C]
				// and i starting at A give [C→B, B→A, ...i], still continuous.
				if (tline[i][0].Stp.IsEquals(tline[o][0].Stp) && _partsList[tline[i][0].OldID].PartsKind ==
				    _partsList[tline[o][0].OldID].PartsKind && _partsList[tline[i][0].OldID].Attribute == _partsList[tline[o][0].OldID].Attribute)
				{
				    foreach (PParts pp in tline[o])
				    {
					tline[i].Insert(0, new PParts() { Stp = pp.Edp, Edp = pp.Stp, OldID = pp.OldID });
				    }
				    // Removing o before recursing keeps its parts from being counted twice; they
				    // now live only in chain i.
				    tline.RemoveAt(o);
				    GoTrim();
				    return;
				}
				// Chain o ends where chain i starts, so o is placed in front of i unchanged.
				if (tline[i][0].Stp.IsEquals(tline[o][tline[o].Count - 1].Edp) && _partsList[tline[i][0].OldID].PartsKind ==
				    _partsList[tline[o][tline[o].Count - 1].OldID].PartsKind && _partsList[tline[i][0].OldID].Attribute == _partsList[tline[o][tline[o].Count - 1].OldID].Attribute)
				{
				    tline[i].InsertRange(0, tline[o]);
				    tline.RemoveAt(o);
				    GoTrim();
				    return;
				}
				// Chain i ends where o starts, so o is appended unchanged.
				if (tline[i][tline[i].Count - 1].Edp.IsEquals(tline[o][0].Stp) && _partsList[tline[i][tline[i].Count - 1].OldID].PartsKind ==
				    _partsList[tline[o][0].OldID].PartsKind && _partsList[tline[i][tline[i].Count - 1].OldID].Attribute == _partsList[tline[o][0].OldID].Attribute)
				{
				    tline[i].AddRange(tline[o]);
				    tline.RemoveAt(o);
				    GoTrim();
				    return;
				}
				// When the two end points meet, chain o is walked backwards and appended part by
				// part with each part reversed, so the parts added continue from the join. A
				// change here must keep the order of Points built from it further down.
				if (tline[i][tline[i].Count - 1].Edp.IsEquals(tline[o][tline[o].Count - 1].Edp) && _partsList[tline[i][tline[i].Count - 1].OldID].PartsKind ==
				    _partsList[tline[o][tline[o].Count - 1].OldID].PartsKind && _partsList[tline[i][tline[i].Count - 1].OldID].Attribute == _partsList[tline[o][tline[o].Count - 1].OldID].Attribute)
				{
				    for (int k = tline[o].Count - 1; k >= 0; k--)
				    {
					PParts pp = tline[o][k];
					tline[i].Add(new PParts() { Stp = pp.Edp, Edp = pp.Stp, OldID = pp.OldID });
				    }
				    tline.RemoveAt(o);
				    GoTrim();
				    return;
				}

			    }
			}
		    };
		GoTrim();
	    }
	    // bindSL is passed as the first value to GetPolyFromArc and is the receiver of
	    // GetPolyFromEllipse below. offset is the distance tolerance used by every point match and
	    // on-line test that follows.
	    int bindSL = 32;

	    float offset = 0.05f;
	    // lines holds the pieces of the existing line being handled; it is cleared and reloaded
	    // for each entry of plineList.
	    List<PLine> lines = new List<PLine>();

	    // ln holds the current chain's virtual line. Its Stp and Edp are rewritten when a chain
	    // end is merged into an existing dot.
	    List<PLine> ln = new List<PLine>();
	    foreach (List<PParts> ps in tline)
	    {
		ln.Clear();
		// Two dot IDs are taken even when the chain closes on itself and p_2 is then replaced by
		// p_1, so a closed chain leaves one ID unused.
		PDot p_1 = new PDot() { ID = dName++, Pt = ps[0].Stp, Lines = new List<int>() };
		PDot p_2 = new PDot() { ID = dName++, Pt = ps[ps.Count - 1].Edp, Lines = new List<int>() };
		// A closed chain gets one dot used as both start and end, which is why the second
		// Lines.Add and _pdots.Add are skipped below when the IDs match.
		if (ps[0].Stp.IsEquals(ps[ps.Count - 1].Edp)) p_2 = p_1;
		// plist is the chain's polyline: the start point followed by each part's end. Example:
		// parts A→B and B→C give [A, B, C]. olds lists each part's source ID in chain order.
		List<PointF> plist = new List<PointF>();
		List<int> olds = new List<int>();
		plist.Add(ps[0].Stp);
		foreach (PParts p32 in ps)
		{
		    plist.Add(p32.Edp);
		    olds.Add(p32.OldID);
		}
		// StpNext and EdpNext take points from inside the parts list. With four parts, StpNext is
		// ps[2].Edp and EdpNext is ps[1].Stp. With two parts they fall back to ps[1].Edp and
		// ps[0].Stp, the two chain ends. OldID is the first part's source, and its kind decides
		// how later chains test this line.
		PLine l32 = new PLine()
		{
		    ID = lName++,
		    OldID = ps[0].OldID,
		    IsVirtual = true,
		    OldIDs = olds.ToList(),
		    Stp = p_1.ID,
		    Edp = p_2.ID,
		    StpNext = ps.Count > 2 ? ps[2].Edp : ps[ps.Count - 1].Edp,
		    EdpNext = ps.Count > 3 ? ps[ps.Count - 3].Stp : ps[0].Stp,
		    Points = plist.ToArray()
		};
		p_1.Lines.Add(l32.ID);
		if (p_1.ID != p_2.ID)
		    p_2.Lines.Add(l32.ID);
		ln.Add(l32);
		// Dots are registered under their IDs; for a closed chain only the one shared dot is
		// added.
		_pdots.Add(p_1.ID, p_1);
		if (p_1.ID != p_2.ID)
		    _pdots.Add(p_2.ID, p_2);
		// Existing lines are visited from last to first because each handled entry is replaced in
		// place. Its pieces are inserted right after it and it is then removed, so going backwards
		// leaves the indexes still to be visited unshifted. The chain's own virtual line is not in
		// plineList yet, so it is never tested against itself.
		for (int i = plineList.Count - 1; i >= 0; i--)
		{
		    // lines starts as just the current entry. Splitting replaces an element with its two
		    // pieces, and the merge step rewrites dot IDs in it. Whatever lines holds at the end
		    // of the case replaces plineList[i].
		    lines.Clear();
		    lines.Add(plineList[i]);
		    // The kind of the source part decides how a chain end is tested against the line;
		    // kinds without a case leave the entry untouched.
		    switch (_partsList[plineList[i].OldID].PartsKind)
		    {
			case Kind.直线:
			    // Both chain ends are tried in turn. For each end, ind becomes the dot it should
			    // attach to, or stays -1 when the end touches nothing.
			    PointF[] pfs = new PointF[] { ps[0].Stp, ps[ps.Count - 1].Edp };
			    for (int m = 0; m < pfs.Length; m++)
			    {
				int ind = -1;
				for (int o = lines.Count - 1; o >= 0; o--)
				{
				    // An end near either end dot of a piece reuses that dot. The scan does not
				    // stop here, so a later, lower-indexed piece can still set ind.
				    if (pfs[m].Equals2(_pdots[lines[o].Stp].Pt, offset))
					ind = lines[o].Stp;
				    else if (pfs[m].Equals2(_pdots[lines[o].Edp].Pt, offset))
					ind = lines[o].Edp;
				    else
				    {
					// A dot and its ID are made before it is known whether the end lies on this
					// piece; if no split happens, the ID is left unused.
					PDot dot = new PDot()
					{
					    ID = dName++,
					    Pt = pfs[m],
					    Lines = new List<int>()
					};
					// Each segment Points[n-1]→Points[n] of the polyline is checked. The first
					// branch splits at an interior vertex; the last vertex is excluded because it
					// is the piece's end dot, already tested above.
					for (int n = 1; n < lines[o].Points.Length; n++)
					{
					    if (n < lines[o].Points.Length - 1 && dot.Pt.Equals2(lines[o].Points[n], offset))
					    {
						// Splitting at vertex n gives a first piece with Points[0..n] and a second
						// with Points[n..], so vertex n is in both. Example: [A, B, C] split at B
						// gives [A, B] and [B, C].
						List<PointF> lsp1 = new List<PointF>();
						List<PointF> lsp2 = new List<PointF>();
						for (int q = 0; q < lines[o].Points.Length; q++)
						{
						    if (q <= n) lsp1.Add(lines[o].Points[q]);
						    if (q >= n) lsp2.Add(lines[o].Points[q]);
						}
						// temp1 keeps the old start and StpNext. Its EdpNext is the vertex before
						// the cut, and temp2's StpNext is the vertex after it, so each new end
						// looks back along its own piece.
						PLine temp1 = new PLine()
						{
						    ID = lName++,
						    OldID = lines[o].OldID,
						    Stp = lines[o].Stp,
						    Edp = dot.ID,
						    StpNext = lines[o].StpNext,
						    EdpNext = lines[o].Points[n - 1],
						    Points = lsp1.ToArray()
						};
						PLine temp2 = new PLine()
						{
						    ID = lName++,
						    OldID = lines[o].OldID,
						    Stp = dot.ID,
						    Edp = lines[o].Edp,
						    StpNext = lines[o].Points[n + 1],
						    EdpNext = lines[o].EdpNext,
						    Points = lsp2.ToArray()
						};
						// On the two old end dots, the old line's ID is swapped for the ID of the
						// piece that now touches each dot, and the dot is stored back.
						PDot ptest = _pdots[lines[o].Stp];
						if (ptest.Lines.Contains(lines[o].ID))
						    ptest.Lines.Remove(lines[o].ID);
						ptest.Lines.Add(temp1.ID);
						_pdots[lines[o].Stp] = ptest;
						ptest = _pdots[lines[o].Edp];
						if (ptest.Lines.Contains(lines[o].ID))
						    ptest.Lines.Remove(lines[o].ID);
						ptest.Lines.Add(temp2.ID);
						_pdots[lines[o].Edp] = ptest;
						// The new dot is linked to both pieces; the Contains checks keep an ID
						// from being listed twice.
						if (!dot.Lines.Contains(temp1.ID))
						    dot.Lines.Add(temp1.ID);
						if (!dot.Lines.Contains(temp2.ID))
						    dot.Lines.Add(temp2.ID);
						// The two pieces take the old line's place in lines, in order temp1 then
						// temp2. The descending o loop does not revisit them.
						lines.Insert(o + 1, temp1);
						lines.Insert(o + 2, temp2);
						lines.RemoveAt(o);
						// Stored as new or overwriting, so _pdots holds the dot with both line
						// IDs.
						if (!_pdots.ContainsKey(dot.ID))
						    _pdots.Add(dot.ID, dot);
						else
						    _pdots[dot.ID] = dot;
						ind = dot.ID;
						// One split per piece per chain end; the segment loop stops here.
						break;
					    }
					    else if (MouseControls.CatchLine(lines[o].Points[n - 1],
						 lines[o].Points[n], dot.Pt, offset))
					    {
						// An end on the segment but near one of its vertices is skipped, because
						// that case is handled by the vertex branch or by the end dot test.
						if (StaticClasses.Equals2(dot.Pt, lines[o].Points[n - 1], offset) ||
						    StaticClasses.Equals2(dot.Pt, lines[o].Points[n], offset))
						    continue;
						// Splitting inside segment n puts the new point in both halves. Example:
						// Points [A, B, C] with the end X between B and C (n = 2) gives [A, B, X]
						// and [X, C].
						List<PointF> lsp1 = new List<PointF>();
						List<PointF> lsp2 = new List<PointF>();
						lsp2.Add(dot.Pt);
						for (int q = 0; q < lines[o].Points.Length; q++)
						{
						    if (q < n) lsp1.Add(lines[o].Points[q]);
						    if (q >= n) lsp2.Add(lines[o].Points[q]);
						}
						lsp1.Add(dot.Pt);
						// Here temp1's EdpNext is Points[n-1] and temp2's StpNext is Points[n],
						// the two ends of the cut segment.
						PLine temp1 = new PLine()
						{
						    ID = lName++,
						    OldID = lines[o].OldID,
						    Stp = lines[o].Stp,
						    Edp = dot.ID,
						    StpNext = lines[o].StpNext,
						    EdpNext = lines[o].Points[n - 1],
						    Points = lsp1.ToArray()
						};
						PLine temp2 = new PLine()
						{
						    ID = lName++,
						    OldID = lines[o].OldID,
						    Stp = dot.ID,
						    Edp = lines[o].Edp,
						    StpNext = lines[o].Points[n],
						    EdpNext = lines[o].EdpNext,
						    Points = lsp2.ToArray()
						};
						PDot ptest = _pdots[lines[o].Stp];
						if (ptest.Lines.Contains(lines[o].ID))
						    ptest.Lines.Remove(lines[o].ID);
						ptest.Lines.Add(temp1.ID);
						_pdots[lines[o].Stp] = ptest;
						ptest = _pdots[lines[o].Edp];
						if (ptest.Lines.Contains(lines[o].ID))
						    ptest.Lines.Remove(lines[o].ID);
						ptest.Lines.Add(temp2.ID);
						_pdots[lines[o].Edp] = ptest;
						if (!dot.Lines.Contains(temp1.ID))
						    dot.Lines.Add(temp1.ID);
						if (!dot.Lines.Contains(temp2.ID))
						    dot.Lines.Add(temp2.ID);
						lines.Insert(o + 1, temp1);
						lines.Insert(o + 2, temp2);
						lines.RemoveAt(o);
						if (!_pdots.ContainsKey(dot.ID))
						    _pdots.Add(dot.ID, dot);
						else
						    _pdots[dot.ID] = dot;
						ind = dot.ID;
						break;

					    }
					}
				    }
				}
				// An end that touches nothing on this line is left alone for this entry.
				if (ind == -1) continue;
				// Merge step: find, from the back of ln, the virtual line whose start or end lies
				// at this chain end, and fold that dot into ind on the existing line.
				for (int u = ln.Count - 1; u >= 0; u--)
				{
				    if (pfs[m].Equals2(_pdots[ln[u].Stp].Pt, offset))
				    {
					// If that dot ID is no longer in _pdots, only this line's start is repointed
					// to ind.
					if (!_pdots.ContainsKey(ln[u].Stp))
					{
					    PLine l33 = ln[u];
					    l33.Stp = ind;
					    ln[u] = l33;
					}
					else
					{
					    // When the IDs differ, the chain's dot is merged into ind. Its line IDs
					    // are added to ind's Lines without duplicates, and every Stp or Edp equal
					    // to it in ln, plineList and lines is rewritten to ind. The dot is then
					    // removed from _pdots. Rewriting lines matters because lines replaces
					    // plineList[i] below.
					    if (ln[u].Stp != ind)
					    {
						int index = ln[u].Stp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							// The line is read, changed and stored back into its slot, so the
							// change lands in the list whether PLine is a class or a struct.
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					// Only the first matching virtual line is merged for this end.
					break;
				    }
				    else if (pfs[m].Equals2(_pdots[ln[u].Edp].Pt, offset))
				    {
					// The same merge, applied to the virtual line's end dot.
					if (!_pdots.ContainsKey(ln[u].Edp))
					{
					    PLine l33 = ln[u];
					    l33.Edp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Edp != ind)
					    {
						int index = ln[u].Edp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }

				}
			    }
			    // The handled entry is replaced by the contents of lines. The pieces are inserted
			    // right after index i, and then the original at i is removed. An unsplit line is
			    // replaced by its copy with rewritten dot IDs.
			    for (int p = 0; p < lines.Count; p++)
				plineList.Insert(i + p + 1, lines[p]);
			    plineList.RemoveAt(i);
			    break;
			// For this kind, a chain end is kept only if CatchLine finds it within offset of the
			// straight segment between the line's two end dots.
			case Kind.圆弧:
			    List<PointF> pps = new List<PointF>();
			    if (MouseControls.CatchLine(_pdots[plineList[i].Stp].Pt, _pdots[plineList[i].Edp].Pt, ps[0].Stp, offset)) pps.Add(ps[0].Stp);
			    if (MouseControls.CatchLine(_pdots[plineList[i].Stp].Pt, _pdots[plineList[i].Edp].Pt, ps[ps.Count - 1].Edp, offset)) pps.Add(ps[ps.Count - 1].Edp);
			    // No chain end lies on it: break leaves the switch with plineList[i] as it was.
			    if (pps.Count < 1) break;
			    for (int j = 0; j < pps.Count; j++)
			    {
				int ind = -1;
				// Pieces are searched from the back; an end at a piece's end dot reuses that dot
				// and stops the search.
				for (int m = lines.Count - 1; m >= 0; m--)
				{
				    if (pps[j].Equals2(_pdots[lines[m].Stp].Pt, offset))
				    {
					ind = lines[m].Stp;
					break;
				    }
				    if (pps[j].Equals2(_pdots[lines[m].Edp].Pt, offset))
				    {
					ind = lines[m].Edp;
					break;
				    }
				    // An end on a piece's segment splits the piece at a new dot. The pieces get no
				    // Points. Each piece's StpNext is set to its own end point and its EdpNext to
				    // its own start point.
				    if (MouseControls.CatchLine(_pdots[lines[m].Stp].Pt, _pdots[lines[m].Edp].Pt, pps[j], offset))
				    {
					PDot temp = new PDot()
					{
					    ID = dName++,
					    Pt = pps[j],
					    Lines = new List<int>()
					};
					PLine temp1 = new PLine()
					{
					    ID = lName++,
					    OldID = lines[m].OldID,
					    Stp = lines[m].Stp,
					    Edp = temp.ID,
					    StpNext = pps[j],
					    EdpNext = _pdots[lines[m].Stp].Pt,
					};
					PLine temp2 = new PLine()
					{
					    ID = lName++,
					    OldID = lines[m].OldID,
					    Stp = temp.ID,
					    Edp = lines[m].Edp,
					    StpNext = _pdots[lines[m].Edp].Pt,
					    EdpNext = pps[j],
					};
					// On the old end dots, the old line ID is swapped for the ID of the piece
					// touching each dot, as in the Kind.直线 case.
					PDot ptest = _pdots[lines[m].Stp];
					if (ptest.Lines.Contains(lines[m].ID))
					    ptest.Lines.Remove(lines[m].ID);
					ptest.Lines.Add(temp1.ID);
					_pdots[lines[m].Stp] = ptest;
					ptest = _pdots[lines[m].Edp];
					if (ptest.Lines.Contains(lines[m].ID))
					    ptest.Lines.Remove(lines[m].ID);
					ptest.Lines.Add(temp2.ID);
					_pdots[lines[m].Edp] = ptest;
					temp.Lines.Add(temp1.ID);
					temp.Lines.Add(temp2.ID);
					lines.Insert(m + 1, temp1);
					lines.Insert(m + 2, temp2);
					lines.RemoveAt(m);
					// The new dot lists both pieces and is added under its fresh ID.
					_pdots.Add(temp.ID, temp);
					ind = temp.ID;
					break;
				    }
				}
				// The same merge of the chain's end dot into ind as in the Kind.直线 case follows.
				if (ind == -1) continue;
				for (int u = ln.Count - 1; u >= 0; u--)
				{
				    if (pps[j].Equals2(_pdots[ln[u].Stp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Stp))
					{
					    PLine l33 = ln[u];
					    l33.Stp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Stp != ind)
					    {
						int index = ln[u].Stp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }
				    else if (pps[j].Equals2(_pdots[ln[u].Edp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Edp))
					{
					    PLine l33 = ln[u];
					    l33.Edp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Edp != ind)
					    {
						int index = ln[u].Edp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }

				}
			    }
			    // Replace the entry by its pieces, as in the Kind.直线 case.
			    for (int p = 0; p < lines.Count; p++)
				plineList.Insert(i + p + 1, lines[p]);
			    plineList.RemoveAt(i);
			    break;
			case Kind.椭圆弧:
			    List<PointF> ppe = new List<PointF>();
			    // A chain end counts if CatchSLArc finds it on the arc given by the line's end
			    // dots (passed end first), centre Ctp, radius R and the large arc choice from
			    // IsItLargeArc.
			    if (MouseControls.CatchSLArc(_pdots[plineList[i].Edp].Pt, _pdots[plineList[i].Stp].Pt,
				_partsList[plineList[i].OldID].Ctp, ps[0].Stp, _partsList[plineList[i].OldID].Ctp.IsItLargeArc(_pdots[plineList[i].Stp].Pt, _pdots[plineList[i].Edp].Pt, _partsList[plineList[i].OldID].IsLagArc), _partsList[plineList[i].OldID].R, offset))
				ppe.Add(ps[0].Stp);
			    if (MouseControls.CatchSLArc(_pdots[plineList[i].Edp].Pt, _pdots[plineList[i].Stp].Pt,
				_partsList[plineList[i].OldID].Ctp, ps[ps.Count - 1].Edp, _partsList[plineList[i].OldID].Ctp.IsItLargeArc(_pdots[plineList[i].Stp].Pt, _pdots[plineList[i].Edp].Pt, _partsList[plineList[i].OldID].IsLagArc), _partsList[plineList[i].OldID].R, offset))
				ppe.Add(ps[ps.Count - 1].Edp);
			    // Neither end lies on the arc, so the entry is kept unchanged.
			    if (ppe.Count < 1) break;
			    for (int j = 0; j < ppe.Count; j++)
			    {
				int ind = -1;
				for (int m = lines.Count - 1; m >= 0; m--)
				{
				    if (ppe[j].Equals2(_pdots[lines[m].Stp].Pt, offset))
				    {
					ind = lines[m].Stp;
					break;
				    }
				    if (ppe[j].Equals2(_pdots[lines[m].Edp].Pt, offset))
				    {
					ind = lines[m].Edp;
					break;
				    }
				    // The same arc test on each piece, from the back, picks the piece to split.
				    if (MouseControls.CatchSLArc(_pdots[lines[m].Edp].Pt, _pdots[lines[m].Stp].Pt,
					_partsList[lines[m].OldID].Ctp, ppe[j], _partsList[lines[m].OldID].Ctp.IsItLargeArc(_pdots[lines[m].Stp].Pt, _pdots[lines[m].Edp].Pt, _partsList[lines[m].OldID].IsLagArc), _partsList[lines[m].OldID].R, offset))
				    {
					PDot temp = new PDot()
					{
					    ID = dName++,
					    Pt = ppe[j],
					    Lines = new List<int>()
					};
					// A polygon is built from the arc angle of the piece's start to that of the
					// new dot, using the source part's R, Ctp and IsLagArc. Only its second and
					// second last points are kept, as temp1's StpNext and EdpNext.
					PointF[] pfe = SLDrawExp.GetPolyFromArc(bindSL, _partsList[plineList[i].OldID].R, (double)_partsList[plineList[i].OldID].Ctp.PointAngle(_pdots[lines[m].Stp].Pt),
					    (double)_partsList[plineList[i].OldID].Ctp.PointAngle(temp.Pt), _partsList[plineList[i].OldID].Ctp, _partsList[plineList[i].OldID].IsLagArc);
					PLine temp1 = new PLine()
					{
					    ID = lName++,
					    OldID = lines[m].OldID,
					    Stp = lines[m].Stp,
					    Edp = temp.ID,
					    StpNext = pfe[1],
					    EdpNext = pfe[pfe.Length - 2]
					};
					// The second polygon covers the rest of the arc, from the new dot to the
					// piece's end, and supplies temp2's neighbouring points.
					pfe = SLDrawExp.GetPolyFromArc(bindSL, _partsList[plineList[i].OldID].R, (double)_partsList[plineList[i].OldID].Ctp.PointAngle(temp.Pt),
					    (double)_partsList[plineList[i].OldID].Ctp.PointAngle(_pdots[lines[m].Edp].Pt), _partsList[plineList[i].OldID].Ctp, _partsList[plineList[i].OldID].IsLagArc);
					PLine temp2 = new PLine()
					{
					    ID = lName++,
					    OldID = lines[m].OldID,
					    Stp = temp.ID,
					    Edp = lines[m].Edp,
					    StpNext = pfe[1],
					    EdpNext = pfe[pfe.Length - 2]
					};
					// The old end dots drop the replaced line's ID and take the ID of the piece
					// now touching them.
					PDot ptest = _pdots[lines[m].Stp];
					if (ptest.Lines.Contains(lines[m].ID))
					    ptest.Lines.Remove(lines[m].ID);
					ptest.Lines.Add(temp1.ID);
					_pdots[lines[m].Stp] = ptest;
					ptest = _pdots[lines[m].Edp];
					if (ptest.Lines.Contains(lines[m].ID))
					    ptest.Lines.Remove(lines[m].ID);
					ptest.Lines.Add(temp2.ID);
					_pdots[lines[m].Edp] = ptest;
					temp.Lines.Add(temp1.ID);
					temp.Lines.Add(temp2.ID);
					lines.Insert(m + 1, temp1);
					lines.Insert(m + 2, temp2);
					lines.RemoveAt(m);
					// The new dot is registered with both pieces linked.
					_pdots.Add(temp.ID, temp);
					ind = temp.ID;
					break;
				    }
				}
				if (ind == -1) continue;
				// Same merge step as in the Kind.直线 case.
				for (int u = ln.Count - 1; u >= 0; u--)
				{
				    if (ppe[j].Equals2(_pdots[ln[u].Stp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Stp))
					{
					    PLine l33 = ln[u];
					    l33.Stp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Stp != ind)
					    {
						int index = ln[u].Stp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }
				    else if (ppe[j].Equals2(_pdots[ln[u].Edp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Edp))
					{
					    PLine l33 = ln[u];
					    l33.Edp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Edp != ind)
					    {
						int index = ln[u].Edp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }

				}
			    }
			    // Replace the entry by its pieces.
			    for (int p = 0; p < lines.Count; p++)
				plineList.Insert(i + p + 1, lines[p]);
			    plineList.RemoveAt(i);
			    break;
			case Kind.曲线:
			    List<PointF> ppv = new List<PointF>();
			    // Only the line's own end dots can join a chain here. An end dot's position is
			    // kept if either chain end is within offset of it, as CatchPoint decides. Nothing
			    // is split for this kind.
			    if (MouseControls.CatchPoint(ps[0].Stp, _pdots[plineList[i].Stp].Pt, offset)||
				MouseControls.CatchPoint(ps[ps.Count - 1].Edp, _pdots[plineList[i].Stp].Pt, offset))
				ppv.Add(_pdots[plineList[i].Stp].Pt);
			    if (MouseControls.CatchPoint(ps[0].Stp, _pdots[plineList[i].Edp].Pt, offset)||
				MouseControls.CatchPoint(ps[ps.Count - 1].Edp, _pdots[plineList[i].Edp].Pt, offset))
				ppv.Add(_pdots[plineList[i].Edp].Pt);
			    // No end dot touched, so the entry stays as it is.
			    if (ppv.Count < 1) break;
			    for (int j = 0; j < ppv.Count; j++)
			    {
				int ind = -1;
				// Find the piece that has the matching end dot; ind stays -1 if none does.
				for (int m = lines.Count - 1; m >= 0; m--)
				{
				    if (ppv[j].Equals2(_pdots[lines[m].Stp].Pt, offset))
				    {
					ind = lines[m].Stp;
					break;
				    }
				    if (ppv[j].Equals2(_pdots[lines[m].Edp].Pt, offset))
				    {
					ind = lines[m].Edp;
					break;
				    }
				}
				if (ind == -1) continue;
				// Same merge step as in the Kind.直线 case.
				for (int u = ln.Count - 1; u >= 0; u--)
				{
				    if (ppv[j].Equals2(_pdots[ln[u].Stp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Stp))
					{
					    PLine l33 = ln[u];
					    l33.Stp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Stp != ind)
					    {
						int index = ln[u].Stp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }
				    else if (ppv[j].Equals2(_pdots[ln[u].Edp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Edp))
					{
					    PLine l33 = ln[u];
					    l33.Edp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Edp != ind)
					    {
						int index = ln[u].Edp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }
				}
			    }
			    // Replace the entry with lines, which now carries the rewritten dot IDs.
			    for (int p = 0; p < lines.Count; p++)
				plineList.Insert(i + p + 1, lines[p]);
			    plineList.RemoveAt(i);
			    break;
			case Kind.椭圆:
			    List<PointF> ppvr = new List<PointF>();
			    // A chain end counts if CatchEllipse places it on the line given by the end dots,
			    // Ctp, C1 and R.
			    if (MouseControls.CatchEllipse(_pdots[plineList[i].Stp].Pt, _pdots[plineList[i].Edp].Pt, _partsList[plineList[i].OldID].Ctp,
				_partsList[plineList[i].OldID].C1, _partsList[plineList[i].OldID].R, ps[0].Stp, offset))
				ppvr.Add(ps[0].Stp);
			    if (MouseControls.CatchEllipse(_pdots[plineList[i].Stp].Pt, _pdots[plineList[i].Edp].Pt, _partsList[plineList[i].OldID].Ctp,
				_partsList[plineList[i].OldID].C1, _partsList[plineList[i].OldID].R, ps[ps.Count - 1].Edp, offset))
				ppvr.Add(ps[ps.Count - 1].Edp);
			    if (ppvr.Count < 1) break;
			    for (int j = 0; j < ppvr.Count; j++)
			    {
				int ind = -1;
				for (int m = lines.Count - 1; m >= 0; m--)
				{
				    if (ppvr[j].Equals2(_pdots[lines[m].Stp].Pt, offset))
				    {
					ind = lines[m].Stp;
					break;
				    }
				    if (ppvr[j].Equals2(_pdots[lines[m].Edp].Pt, offset))
				    {
					ind = lines[m].Edp;
					break;
				    }
				    // The first piece from the back that passes the same test is split.
				    if (MouseControls.CatchEllipse(_pdots[lines[m].Stp].Pt, _pdots[lines[m].Edp].Pt, _partsList[lines[m].OldID].Ctp,
					_partsList[lines[m].OldID].C1, _partsList[lines[m].OldID].R, ppvr[j], offset))
				    {
					PDot temp = new PDot()
					{
					    ID = dName++,
					    Pt = ppvr[j],
					    Lines = new List<int>()
					};
					// The angles of the piece's start, the new dot and the piece's end are
					// computed by PointEllipseAngle from Ctp and C1; they bound the two new
					// pieces.
					float defstar = (float)(_partsList[lines[m].OldID].Ctp.X.PointEllipseAngle(_partsList[lines[m].OldID].Ctp.Y,
					    _pdots[lines[m].Stp].Pt.X, _pdots[lines[m].Stp].Pt.Y, _partsList[lines[m].OldID].C1.X, _partsList[lines[m].OldID].C1.Y));
					float defmidle = (float)(_partsList[lines[m].OldID].Ctp.X.PointEllipseAngle(_partsList[lines[m].OldID].Ctp.Y,
					    temp.Pt.X, temp.Pt.Y,
					    _partsList[lines[m].OldID].C1.X, _partsList[lines[m].OldID].C1.Y));
					float defend = (float)(_partsList[lines[m].OldID].Ctp.X.PointEllipseAngle(_partsList[lines[m].OldID].Ctp.Y,
					    _pdots[lines[m].Edp].Pt.X, _pdots[lines[m].Edp].Pt.Y, _partsList[lines[m].OldID].C1.X, _partsList[lines[m].OldID].C1.Y));
					PointF[] pfe;
					// GetPolyFromEllipse returns the first piece's points, kept as its Points.
					// Through out pfe it gives another array, whose second and second last points
					// become StpNext and EdpNext.
					PointF[] pfe1 = bindSL.GetPolyFromEllipse(_partsList[lines[m].OldID].Ctp.X, _partsList[lines[m].OldID].Ctp.Y,
					    _partsList[lines[m].OldID].C1.X, _partsList[lines[m].OldID].C1.Y, _partsList[lines[m].OldID].R, defstar, defmidle, 1f, out pfe);
					PLine temp1 = new PLine()
					{
					    ID = lName++,
					    OldID = lines[m].OldID,
					    Stp = lines[m].Stp,
					    Edp = temp.ID,
					    StpNext = pfe[1],
					    EdpNext = pfe[pfe.Length - 2],
					    Points = pfe1
					};
					// pfe is overwritten for the second piece, from the middle angle to the end
					// angle, before temp2 reads it.
					PointF[] pfe2 = bindSL.GetPolyFromEllipse(_partsList[lines[m].OldID].Ctp.X, _partsList[lines[m].OldID].Ctp.Y,
					    _partsList[lines[m].OldID].C1.X, _partsList[lines[m].OldID].C1.Y, _partsList[lines[m].OldID].R, defmidle, defend, 1f, out pfe);
					PLine temp2 = new PLine()
					{
					    ID = lName++,
					    OldID = lines[m].OldID,
					    Stp = temp.ID,
					    Edp = lines[m].Edp,
					    StpNext = pfe[1],
					    EdpNext = pfe[pfe.Length - 2],
					    Points = pfe2
					};
					// The old end dots are relinked to the pieces, as in the other split cases.
					PDot ptest = _pdots[lines[m].Stp];
					if (ptest.Lines.Contains(lines[m].ID))
					    ptest.Lines.Remove(lines[m].ID);
					ptest.Lines.Add(temp1.ID);
					_pdots[lines[m].Stp] = ptest;
					ptest = _pdots[lines[m].Edp];
					if (ptest.Lines.Contains(lines[m].ID))
					    ptest.Lines.Remove(lines[m].ID);
					ptest.Lines.Add(temp2.ID);
					_pdots[lines[m].Edp] = ptest;
					temp.Lines.Add(temp1.ID);
					temp.Lines.Add(temp2.ID);
					lines.Insert(m + 1, temp1);
					lines.Insert(m + 2, temp2);
					lines.RemoveAt(m);
					_pdots.Add(temp.ID, temp);
					ind = temp.ID;
					break;
				    }
				}
				if (ind == -1) continue;
				// Same merge step as in the Kind.直线 case.
				for (int u = ln.Count - 1; u >= 0; u--)
				{
				    if (ppvr[j].Equals2(_pdots[ln[u].Stp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Stp))
					{
					    PLine l33 = ln[u];
					    l33.Stp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Stp != ind)
					    {
						int index = ln[u].Stp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }
				    else if (ppvr[j].Equals2(_pdots[ln[u].Edp].Pt, offset))
				    {
					if (!_pdots.ContainsKey(ln[u].Edp))
					{
					    PLine l33 = ln[u];
					    l33.Edp = ind;
					    ln[u] = l33;
					}
					else
					{
					    if (ln[u].Edp != ind)
					    {
						int index = ln[u].Edp;
						for (int p = 0; p < _pdots[index].Lines.Count; p++)
						    if (!_pdots[ind].Lines.Contains(_pdots[index].Lines[p]))
							_pdots[ind].Lines.Add(_pdots[index].Lines[p]);
						for (int p = 0; p < ln.Count; p++)
						{
						    if (ln[p].Stp == index)
						    {
							PLine l33 = ln[p];
							l33.Stp = ind;
							ln[p] = l33;
						    }
						    if (ln[p].Edp == index)
						    {
							PLine l33 = ln[p];
							l33.Edp = ind;
							ln[p] = l33;
						    }
						}
						for (int p = 0; p < plineList.Count; p++)
						{
						    if (plineList[p].Stp == index)
						    {
							PLine l33 = plineList[p];
							l33.Stp = ind;
							plineList[p] = l33;
						    }
						    if (plineList[p].Edp == index)
						    {
							PLine l33 = plineList[p];
							l33.Edp = ind;
							plineList[p] = l33;
						    }
						}
						for (int p = 0; p < lines.Count; p++)
						{
						    if (lines[p].Stp == index)
						    {
							PLine l33 = lines[p];
							l33.Stp = ind;
							lines[p] = l33;
						    }
						    if (lines[p].Edp == index)
						    {
							PLine l33 = lines[p];
							l33.Edp = ind;
							lines[p] = l33;
						    }
						}
						_pdots.Remove(index);
					    }
					}
					break;
				    }

				}
			    }
			    // Replace the entry by its pieces.
			    for (int p = 0; p < lines.Count; p++)
				plineList.Insert(i + p + 1, lines[p]);
			    plineList.RemoveAt(i);
			    break;
		    }
		}
		// The chain's virtual line, with any dot IDs rewritten by the merges, is appended only
		// after every existing line was checked. The next chain's loop then tests it like any
		// other entry, using the kind of its first part.
		for (int m = 0; m < ln.Count; m++)
		    plineList.Add(ln[m]);
	    }
	}
    }
}
