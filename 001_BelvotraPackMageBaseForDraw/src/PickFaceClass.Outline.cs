/*
 * Traces the outer contour of a drawing made of parts and sorts the parts into outer and inner
 * sets. Parts come into _partsList from a record string, a point array or a caller's dictionary.
 * PickFace then prunes the node graph in _pdots and _plines, starts at the node with the largest
 * X, and walks line to line by the smallest turning angle until it returns to that node. The walk
 * fills _resID, _res and _linesGot, which GetClosePoints and GetOuterPartsList turn into results.
 * All of this state lives in instance fields, so one instance must not run two extractions at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// 零件外轮廓提取
    /// </summary>
    public partial class PickFaceClass
    {
        /// <summary>
        /// 直线点集合
        /// </summary>
        Dictionary<int, PLine> _plines = new Dictionary<int, PLine>();
        /// <summary>
        /// 节点集合
        /// </summary>
        Dictionary<int, PDot> _pdots = new Dictionary<int, PDot>();
        /// <summary>
        /// 节点备份集合
        /// </summary>
        Dictionary<int, PDot> _pdotsSave = new Dictionary<int, PDot>();
        /// <summary>
        /// 外轮廓线的ID集合
        /// </summary>
        List<int> _linesGot = new List<int>();

        /// <summary>
        /// 短线（长度为0的线）
        /// </summary>
        List<Parts> ShortLineList = new List<Parts>();

        /// <summary>
        /// 源资料集合
        /// </summary>
        Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>();

        /// <summary>
        /// 获取外轮廓第一步的点
        /// </summary>
        int _stPt = 0;

        /// <summary>
        /// 外轮廓点集合
        /// </summary>
        List<PointF> _res = new List<PointF>();

        /// <summary>
        /// 外轮廓点对应线的ID集合
        /// </summary>
        List<int> _resID = new List<int>();

        /// <summary>
        /// 打断的线的ID号集合
        /// </summary>
        List<int> _linesBreak = new List<int>();

        /// <summary>
        /// Removes each line that starts and ends on the same node and has no point array, then
        /// unlinks the removed ids from every node's Lines list. The index steps back after
        /// RemoveAt so that the element shifted into that slot is also checked. Nodes left with no
        /// lines stay in _pdots until RemoveSingle deletes them.
        /// </summary>
        private void RemovePDotLine()
        {
            List<int> tidD = new List<int>();
            foreach (var it in _plines)
            {
                if (it.Value.Stp == it.Value.Edp && it.Value.Points == null) //is null
                {
                    tidD.Add(it.Key);
                }
            }
            foreach (var did in tidD)
            {
                _plines.Remove(did);
            }
            foreach (var it in _pdots)
            {
                for (int i = 0; i < it.Value.Lines.Count; i++)
                {
                    if (!_plines.ContainsKey(it.Value.Lines[i]))
                    {
                        it.Value.Lines.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes nodes that cannot lie on a closed contour, then calls itself until a pass finds
        /// none, because each deletion can leave the next node of a dangling chain with one line.
        /// Example: a spur A-B hanging off loop node C loses A in one pass and B in the next, while
        /// C keeps its loop lines.
        /// </summary>
        private void RemoveSingle()
        {
            List<int> delList = new List<int>();
            foreach (var it in _pdots)
            {
                // A node with zero or one line is deleted, unless that line is a closed loop on
                // this node: a large arc, or a polyline, bezier or ellipse with more than two
                // points, which forms a contour by itself.
                if (it.Value.Lines.Count < 2)
                {
                    if (it.Value.Lines.Count > 0)
                    {
                        if (_partsList[_plines[it.Value.Lines[0]].OldID].PartsKind == Kind.arc && _partsList[_plines[it.Value.Lines[0]].OldID].IsLagArc
                            && _plines[it.Value.Lines[0]].Stp == _plines[it.Value.Lines[0]].Edp)
                        {
                            continue;
                        }
                        if (_partsList[_plines[it.Value.Lines[0]].OldID].PartsKind == Kind.polyline && _plines[it.Value.Lines[0]].Points.Length > 2
                            && _plines[it.Value.Lines[0]].Stp == _plines[it.Value.Lines[0]].Edp)
                        {
                            continue;
                        }
                        if (_partsList[_plines[it.Value.Lines[0]].OldID].PartsKind == Kind.bezier && _plines[it.Value.Lines[0]].Points.Length > 2
                            && _plines[it.Value.Lines[0]].Stp == _plines[it.Value.Lines[0]].Edp)
                        {
                            continue;
                        }
                        if (_partsList[_plines[it.Value.Lines[0]].OldID].PartsKind == Kind.ellipse
                            && _plines[it.Value.Lines[0]].Stp == _plines[it.Value.Lines[0]].Edp && _plines[it.Value.Lines[0]].Points.Length > 2)
                        {
                            continue;
                        }
                    }
                    delList.Add(it.Key);
                }
                else
                {
                    // With two or more lines, IsMoreRepeat is true when every pair is the same
                    // kind and joins the same two nodes in either direction, so the node is
                    // deleted. Two arcs on one centre that run in opposite directions keep the
                    // node, and so do two ellipses that differ in C2 or R.
                    Func<bool> IsMoreRepeat = delegate()
                    {
                        for (int i = 0; i < it.Value.Lines.Count; i++)
                        {
                            for (int j = i + 1; j < it.Value.Lines.Count; j++)
                            {
                                    if (_partsList[_plines[it.Value.Lines[i]].OldID].PartsKind != _partsList[_plines[it.Value.Lines[j]].OldID].PartsKind) return false;
                                    if (_plines[it.Value.Lines[i]].Stp != _plines[it.Value.Lines[j]].Stp ||
                                        _plines[it.Value.Lines[i]].Edp != _plines[it.Value.Lines[j]].Edp)
                                    {
                                        if (_plines[it.Value.Lines[i]].Stp != _plines[it.Value.Lines[j]].Edp
                                            || (_plines[it.Value.Lines[i]].Edp != _plines[it.Value.Lines[j]].Stp))
                                        {
                                            return false;
                                        }
                                    }
                                    if (_partsList[_plines[it.Value.Lines[i]].OldID].PartsKind == Kind.arc)
                                    {
                                        if (_partsList[_plines[it.Value.Lines[i]].OldID].Ctp == _partsList[_plines[it.Value.Lines[j]].OldID].Ctp
                                            && _plines[it.Value.Lines[i]].Stp == _plines[it.Value.Lines[j]].Edp && _plines[it.Value.Lines[i]].Edp == _plines[it.Value.Lines[j]].Stp)
                                        {
                                            return false;
                                        }
                                        if (it.Value.Lines[i] == it.Value.Lines[j] &&
                                            _partsList[_plines[it.Value.Lines[i]].OldID].PartsKind == Kind.arc && _plines[it.Value.Lines[i]].Stp == _plines[it.Value.Lines[i]].Edp
                                            && _partsList[_plines[it.Value.Lines[i]].OldID].IsLagArc)
                                        {
                                            return false;
                                        }
                                    }
                                    if (_partsList[_plines[it.Value.Lines[i]].OldID].PartsKind == Kind.ellipse)
                                    {
                                        if (_partsList[_plines[it.Value.Lines[i]].OldID].C2 != _partsList[_plines[it.Value.Lines[j]].OldID].C2
                                            || _partsList[_plines[it.Value.Lines[i]].OldID].R != _partsList[_plines[it.Value.Lines[j]].OldID].R)
                                        {
                                            return false;
                                        }
                                    }
                                }
                        }
                        return true;
                    };
                    if (IsMoreRepeat())
                    {
                        delList.Add(it.Key);
                    }
                }
            }
            // Each of the node's line ids is removed from every node, so the node at the far end
            // loses the line too; _plines still holds the line, but nothing refers to it. The
            // node's own list shrinks inside this loop, which is why the index runs backward.
            if (delList.Count < 1) return;
            int rid = -1;
            for (int i = 0; i < delList.Count; i++)
            {
                rid = -1;
                for (int j = _pdots[delList[i]].Lines.Count - 1; j >= 0; j--)
                {
                    rid = _pdots[delList[i]].Lines[j];
                    foreach (var it in _pdots)
                        if (it.Value.Lines.Contains(rid))
                            it.Value.Lines.Remove(rid);
                }
                _pdots.Remove(delList[i]);
            }
            RemoveSingle();
        }

        int _getLinesOutsideCount = 0;

        /// <summary>
        /// p0 marks the direction just arrived from. The method picks the line whose point next to
        /// this node makes the smallest ArcAngle with p0 above 0.001, so the line just used (angle
        /// 0) is skipped and every turn is taken the same way. It then adds that line's interior
        /// points and recurses from the far end, with the point next to that end as the new p0. It
        /// returns true on reaching _stPt, and false on a revisit, a dead end or more than 700
        /// calls.
        /// </summary>
        private bool GetLinesOutside(int nowPt, PointF p0, Action<int> addLine = null, Action<int> delLine = null)
        {
            // _resID holds node ids, one per call, so while each chosen line is new, _linesGot[i]
            // is the line leaving node _resID[i]. Reaching any visited node other than _stPt fails
            // the walk, because arriving at _stPt returns before this method recurses.
            if (_resID.Contains(nowPt)) return false;
            _resID.Add(nowPt);
            _res.Add(_pdots[nowPt].Pt);
            float angle = 360, angleLast = 360;
            float pi0 = 0.001f;
            int right = -1;
            Action action = null;
            for (int i = 0; i < _pdots[nowPt].Lines.Count; i++)
            {
                PLine line = _plines[_pdots[nowPt].Lines[i]];
                if (line.Stp == nowPt)
                    angle = UiMath.ArcAngle(_pdots[nowPt].Pt, p0, line.StpNext, false);
                else if (line.Edp == nowPt)
                    angle = UiMath.ArcAngle(_pdots[nowPt].Pt, p0, line.EdpNext, false);
                if (angle > pi0 && angle < angleLast)
                {
                    angleLast = angle;
                    right = _pdots[nowPt].Lines[i];
                    action = null;
                }
                // A closed one-piece loop whose next point lies exactly on the reference direction
                // gives angle 0, which the test above rejects, so it is taken here. angleLast
                // stays unchanged, so a later line with an angle above 0.001 still replaces it.
                if (angle == 0 && (_partsList[line.OldID].PartsKind == Kind.arc && _partsList[line.OldID].IsLagArc && line.Stp == line.Edp
                    || _partsList[line.OldID].PartsKind == Kind.polyline && line.Stp == line.Edp
                    || _partsList[line.OldID].PartsKind == Kind.bezier && line.Stp == line.Edp
                    || _partsList[line.OldID].PartsKind == Kind.ellipse && line.Stp == line.Edp
                    ))
                {
                    right = _pdots[nowPt].Lines[i];
                    action = null;
                }

            }
            _getLinesOutsideCount++;
            if (_getLinesOutsideCount > 700) return false;
            if (action != null)
            {
                action();
            }
            if (right == -1) return false;
            if (addLine != null) addLine(right);
            if (!_linesGot.Contains(right))
            {
                _linesGot.Add(right);
            }
            else
            {
                if (delLine != null) delLine(right);
            }
            // Interior points are added in travel order, forward from Stp and reversed from Edp.
            // Endpoints are left out because each node adds its own point. Example: Points
            // [a,b,c,d] walked from Edp adds c, then b. _stPt is not added again when the walk
            // closes, so a square of four segments yields four points.
            if (_plines[right].Stp == nowPt)
            {
                if (_plines[right].Points != null && _plines[right].Points.Length > 2)
                {
                    for (int i = 1; i < _plines[right].Points.Length - 1; i++)
                    {
                        _res.Add(_plines[right].Points[i]);
                    }
                }
                if (_plines[right].Edp == _stPt) return true;
                return GetLinesOutside(_plines[right].Edp, _plines[right].EdpNext, addLine, delLine);
            }
            else
            {
                if (_plines[right].Points != null && _plines[right].Points.Length > 2)
                {
                    for (int i = _plines[right].Points.Length - 2; i > 0; i--)
                    {
                        _res.Add(_plines[right].Points[i]);
                    }
                }
                if (_plines[right].Stp == _stPt) return true;
                return GetLinesOutside(_plines[right].Stp, _plines[right].StpNext, addLine, delLine);
            }
        }

        /// <summary>
        /// Returns the node with the largest X, with ties going to the smaller Y, or -1 when there
        /// are no nodes. Example: (5,3), (5,1) and (2,9) give (5,1). Since no node has a larger X,
        /// the reference point 10 units in +X lies outside the figure.
        /// </summary>
        private int GetTopRightID()
        {
            if (_pdots.Count < 1) return -1;
            int rid = _pdots.First().Key;
            foreach (var it in _pdots)
            {
                if (it.Value.Pt.X > _pdots[rid].Pt.X)
                    rid = it.Key;
                else if (it.Value.Pt.X == _pdots[rid].Pt.X)
                    if (it.Value.Pt.Y < _pdots[rid].Pt.Y)
                        rid = it.Key;
            }
            return rid;
        }

        /// <summary>
        /// Runs BefroePick4Web first, then the pruning on whatever nodes and lines exist at that
        /// point, then the walk from the rightmost node. It throws when no node is left or the walk
        /// does not close, and GetClosePoints and GetOuterPartsList catch this. The step counter is
        /// zeroed around the walk, so each run gets the full 700 steps.
        /// </summary>
        private void PickFace()
        {
            BefroePick4Web();
            RemoveSingle();
            _stPt = GetTopRightID();
            if (_stPt == -1) throw new System.Exception("TopRightID not found!");
            PointF p0 = new PointF(_pdots[_stPt].Pt.X + 10, _pdots[_stPt].Pt.Y);
            _getLinesOutsideCount = 0;
            if (!GetLinesOutside(_stPt, p0)) throw new System.Exception("Error in GetLinesOutside!");
            _getLinesOutsideCount = 0;
        }

        /// <summary>
        /// 读取入参
        /// </summary>
        /// <param name="strLine"></param>
        private void ReadStr(string strLine)
        {
            // Reads ';'-separated records such as 'line:x1,y1,x2,y2' after lowercasing them. Each
            // record with a ':' takes the next id even if it is dropped later, so ids can have
            // gaps. Only line and polyline records become parts.
            int id = 0;
            List<System.Drawing.PointF> Points = new List<System.Drawing.PointF>();
            string[] strlist = strLine.ToLower().Split(';');
            for (int i = 0; i < strlist.Length; i++)
            {
                string[] line = strlist[i].Split(':');
                if (line.Length < 2) continue;

                Points.Clear();
                int lineId = id++;
                string[] pts = line[1].Split(',');
                string tPtStr = "", tPtStr1 = "";
                // Coordinates are read in pairs, and an odd trailing value is ignored. A pair
                // whose text matches the previous pair is skipped, so 'line:0,0,0,0,10,0' gives
                // (0,0),(10,0), but '1' and '1.0' count as different. float.Parse uses the current
                // culture and throws on bad text.
                for (int j = 1; j < pts.Length; j += 2)
                {
                    if (pts[j - 1].Equals(tPtStr) && pts[j].Equals(tPtStr1))
                    {
                        continue;
                    }
                    tPtStr = pts[j - 1];
                    tPtStr1 = pts[j];
                    Points.Add(new System.Drawing.PointF(float.Parse(tPtStr), float.Parse(tPtStr1)));
                }

                if (Points.Count < 2) continue;
                if (line[0].Equals("line"))
                    _partsList.Add(lineId, new Parts(lineId, Points.ToArray(), Kind.line));
                else if (line[0].Equals("polyline"))
                    _partsList.Add(lineId, new Parts(lineId, Points.ToArray(), Kind.polyline));
            }
        }

        /// <summary>
        /// Reads 'type:values' records split on ';' or CRLF, numbering non-blank records from 1.
        /// The ':' lookup and Substring run before the try, so a non-blank record without ':'
        /// throws out of the method. Inside the try, a bad number or too few values only skips that
        /// record, and its id stays used.
        /// </summary>
        private void ReadStr0(string strLine)
        {
            string[] strlist = strLine.ToLower().Replace("\r\n", ";").Split(';');
            int id = 0;
            List<PointF> lst = new List<PointF>();
            foreach (var item in strlist)
            {
                if (string.IsNullOrWhiteSpace(item)) continue;
                string str = item.Trim();
                id++;
                int colIndex = str.IndexOf(':');
                string type = str.Substring(0, colIndex);
                string[] dts = str.Substring(colIndex + 1).Split(',');
                try
                {
                    switch (type)
                    {
                        case "line":
                            _partsList.Add(id, new Parts(id,
                                new PointF(float.Parse(dts[0]), float.Parse(dts[1])),
                                new PointF(float.Parse(dts[2]), float.Parse(dts[3]))));
                            break;
                        case "polyline":
                            lst = new List<PointF>();
                            for (int j = 1; j < dts.Length; j += 2)
                            {
                                lst.Add(new PointF(float.Parse(dts[j - 1]), float.Parse(dts[j])));
                            }
                            _partsList.Add(id, new Parts(id, lst.ToArray(), Kind.polyline));
                            break;
                        case "curve":
                            // Values 0 and 1 are an offset added to every point. The bezier
                            // reversal in GetOuterPartsList calls this constructor as (Edp, Stp,
                            // C2, C1), so here pairs 2-3 and 8-9 fill the end slots and pairs 4-5
                            // and 6-7 fill the control slots.
                            float offSetX = Convert.ToSingle(dts[0]);
                            float offSetY = Convert.ToSingle(dts[1]);
                            _partsList.Add(id, new Parts(id,
                                new PointF(Convert.ToSingle(dts[2]) + offSetX, Convert.ToSingle(dts[3]) + offSetY),
                                new PointF(Convert.ToSingle(dts[8]) + offSetX, Convert.ToSingle(dts[9]) + offSetY),
                                new PointF(Convert.ToSingle(dts[4]) + offSetX, Convert.ToSingle(dts[5]) + offSetY),
                                new PointF(Convert.ToSingle(dts[6]) + offSetX, Convert.ToSingle(dts[7]) + offSetY)));
                            break;
                        case "acdbellipse":
                            float ctpX = Convert.ToSingle(dts[0]);
                            float ctpY = Convert.ToSingle(dts[1]);
                            float c1 = Convert.ToSingle(dts[2]);
                            // c1 and c2 fill the C1.X and C1.Y slots, as the ellipse rebuild in
                            // GetOuterPartsList shows, and the Y value is negated. An ellipse with
                            // equal start and end values is not added.
                            float c2 = -Convert.ToSingle(dts[3]);
                            float r = Convert.ToSingle(dts[4]);
                            float st = Convert.ToSingle(dts[5]);
                            float ed = Convert.ToSingle(dts[6]);
                            float ratio = Convert.ToSingle(dts[7]);
                            if (st != ed)
                                _partsList.Add(id, new Parts(id, ctpX, ctpY, c1, c2, r,
                                    st, ed, ratio));
                            break;
                        case "arc":
                            break;
                        case "acdbcircle":
                            PointF ctp = new PointF(Convert.ToSingle(dts[0]), Convert.ToSingle(dts[1]));
                            float rd = Convert.ToSingle(dts[2]);
                            // continue moves on to the next record, so a radius of zero or less is
                            // skipped. Values 3 and 4 are angles that become the two end points,
                            // and the last argument of the large-arc check compares them as text.
                            if (rd <= 0) continue;
                            PointF p0 = UiMath.AnglePoint(ctp, rd, Convert.ToSingle(dts[3]));
                            PointF p1 = UiMath.AnglePoint(ctp, rd, Convert.ToSingle(dts[4]));
                            bool b = UiMath.IsItLargeArc(ctp, p0, p1, dts[3] != dts[4]);
                            _partsList.Add(id, new Parts(id, p0, p1, ctp, rd, b));
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        private void ReadStr(System.Drawing.PointF[] strLine)
        {
            int id = 0;
            for (int i = 1; i < strLine.Length; i++)
            {
                int lineId = id++;
                _partsList.Add(lineId, new Parts(lineId, strLine[i - 1], strLine[i]));
            }
        }

        /// <summary>
        /// 获取最外轮廓点
        /// </summary>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public System.Drawing.PointF[] PickFace4Web(string strLine)
        {
            return GetClosePoints(strLine);
        }

        /// <summary>
        /// 获取轮廓点
        /// </summary>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public System.Drawing.PointF[] GetClosePoints(string strLine)
        {
            // Resets the result lists, starts a fresh _partsList, parses the input and runs
            // PickFace, then returns the contour points in walk order from the rightmost node. Any
            // exception, whether from parsing or from a contour that cannot be found, gives an
            // empty array instead.
            try
            {
                _res.Clear();
                _resID.Clear();
                _partsList = new Dictionary<int, Parts>();
                ReadStr(strLine);
                PickFace();
                return _res.ToArray();
            }
            catch (System.Exception ex)
            {
                string msg = ex.Message;
                return new System.Drawing.PointF[0];
            }
        }

        /// <summary>
        /// Same steps for a point array read as consecutive segments; a null array also ends in an
        /// empty result.
        /// </summary>
        public System.Drawing.PointF[] GetClosePoints(System.Drawing.PointF[] strLine)
        {
            try
            {
                _res.Clear();
                _resID.Clear();
                _partsList = new Dictionary<int, Parts>();
                ReadStr(strLine);
                PickFace();
                return _res.ToArray();
            }
            catch
            {
                return new System.Drawing.PointF[0];
            }
        }

        /// <summary>
        /// _partsList becomes the caller's dictionary itself, not a copy. An empty dictionary
        /// throws before the try. A failing PickFace is swallowed, and the loop below then works
        /// with whatever _linesGot holds.
        /// </summary>
        public List<Parts>[] GetOuterPartsList(Dictionary<int, Parts> Boxes)
        {
            if (Boxes.Count == 0) throw new Exception("PartsList is empty!");
            _partsList = Boxes;
            List<Parts>[] lists = new List<Parts>[2];
            List<Parts> OLists = new List<Parts>();
            List<Parts> ILists = new List<Parts>();
            List<int> IdList = new List<int>();
            try
            {
                PickFace();
            }
            catch
            {
            }
            // One counter numbers both lists, so outer parts get 0..k-1 and inner parts continue
            // from k.
            int id = 0;

            for (int i = 0; i < _linesGot.Count; i++)
            {
                Parts p = _partsList[_plines[_linesGot[i]].OldID];
                // Walked lines that are not Solid go into neither OLists nor IdList, so their
                // source parts fall through to the inner list. A virtual line records every source
                // id it stands for.
                if (p.Attribute != LineAttribute.Solid)
                    continue;
                if (_plines[_linesGot[i]].IsVirtual)
                    IdList.AddRange(_plines[_linesGot[i]].OldIDs);
                else
                    IdList.Add(_plines[_linesGot[i]].OldID);
                switch (p.PartsKind)
                {
                    case Kind.line:
                        // If the segment's start node equals the contour node at this index, the
                        // segment is copied as is. Otherwise it is reversed so all outer parts run
                        // in the walk direction. This relies on _resID and _linesGot lining up by
                        // index.
                        if (_plines[_linesGot[i]].Stp == _resID[i])
                            OLists.Add(new Parts(id++, _pdots[_plines[_linesGot[i]].Stp].Pt,
                                _pdots[_plines[_linesGot[i]].Edp].Pt, p.Attribute, p.Thick));
                        else
                            OLists.Add(new Parts(id++, _pdots[_plines[_linesGot[i]].Edp].Pt,
                                _pdots[_plines[_linesGot[i]].Stp].Pt, p.Attribute, p.Thick));
                        break;
                    // Arcs keep the node order stored on the line and are not turned to the walk
                    // direction; only the large-arc flag is recomputed from the centre and the two
                    // node points.
                    case Kind.arc:
                        OLists.Add(new Parts(id++, _pdots[_plines[_linesGot[i]].Stp].Pt, _pdots[_plines[_linesGot[i]].Edp].Pt,
                            p.Ctp, p.R, UiMath.IsItLargeArc(p.Ctp, _pdots[_plines[_linesGot[i]].Stp].Pt,
                            _pdots[_plines[_linesGot[i]].Edp].Pt, p.IsLagArc), p.Attribute, p.Thick));
                        break;
                    // A polyline walked from its end is copied reversed, so [a,b,c] becomes
                    // [c,b,a].
                    case Kind.polyline:
                        if (_plines[_linesGot[i]].Stp == _resID[i])
                            OLists.Add(new Parts(id++, _plines[_linesGot[i]].Points, Kind.polyline, p.Attribute, p.Thick));
                        else
                        {
                            PointF[] pts = new PointF[_plines[_linesGot[i]].Points.Length];
                            for (int j = 0; j < _plines[_linesGot[i]].Points.Length; j++)
                                pts[_plines[_linesGot[i]].Points.Length - 1 - j] = _plines[_linesGot[i]].Points[j];
                            OLists.Add(new Parts(id++, pts, Kind.polyline, p.Attribute, p.Thick));
                        }
                        break;
                    // A backward bezier swaps both its end points and its two control points.
                    case Kind.bezier:
                        if (_plines[_linesGot[i]].Stp == _resID[i])
                            OLists.Add(p.NewParts(id++));
                        else
                            OLists.Add(new Parts(id++, p.Edp, p.Stp, p.C2, p.C1, p.Attribute, p.Thick));
                        break;
                    // Start and end angles are recomputed from the two node positions against Ctp
                    // and C1, so the rebuilt ellipse spans only between the walked nodes. The
                    // ratio is passed as 1.0.
                    case Kind.ellipse:
                        float st = (float)UiMath.PointEllipseAngle(p.Ctp.X, p.Ctp.Y,
                            _pdots[_plines[_linesGot[i]].Stp].Pt.X, _pdots[_plines[_linesGot[i]].Stp].Pt.Y, p.C1.X, p.C1.Y);
                        float ed = (float)UiMath.PointEllipseAngle(p.Ctp.X, p.Ctp.Y,
                            _pdots[_plines[_linesGot[i]].Edp].Pt.X, _pdots[_plines[_linesGot[i]].Edp].Pt.Y, p.C1.X, p.C1.Y);
                        OLists.Add(new Parts(id++, p.Ctp.X, p.Ctp.Y, p.C1.X, p.C1.Y,
                                p.R, st, ed, 1.0f, p.Attribute, p.Thick));
                        break;
                    // Other kinds add nothing here, yet their ids are already in IdList, so they
                    // appear in neither list.
                    default:
                        break;
                }
            }
            // Ids in _linesBreak are taken back out of IdList, one occurrence each, so those
            // source parts are offered to the inner list even when they were walked.
            foreach (var ik in _linesBreak)
                if (IdList.Contains(ik))
                    IdList.Remove(ik);
            // Every source part not in IdList goes to the inner list, except zero-length lines,
            // arcs with a radius of zero or less, polylines with fewer than two points and
            // ellipses whose C1 is (0,0). Other kinds are copied unchecked.
            foreach (var ip in _partsList.Values)
            {
                if (IdList.Contains(ip.ID)) continue;
                switch (ip.PartsKind)
                {
                    case Kind.line:
                        if (ip.Stp.Equals(ip.Edp)) continue;
                        break;
                    case Kind.arc:
                        if (ip.R <= 0) continue;
                        break;
                    case Kind.polyline:
                        if (ip.Points.Length <= 1) continue;
                        break;
                    case Kind.ellipse:
                        if (ip.C1.X == 0 && ip.C1.Y == 0) continue;
                        break;
                }

                ILists.Add(ip.NewParts(id++));
            }
            lists[0] = OLists;
            lists[1] = ILists;
            return lists;
        }
    }
}
