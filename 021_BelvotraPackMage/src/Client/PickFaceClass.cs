/*
 * Parses a text list of line and polyline statements into parts. It then cuts the segments where
 * they cross or touch, so that the pieces of all parts form one graph of dots and pieces, and
 * walks the outer boundary of that graph to return the points it passes. PickFace drives each run:
 * ReadStr fills _partsList, BefroePick builds _pdots and _plines, RemoveSingle prunes dots that
 * cannot lie on a closed boundary, GetTopRightID picks the start dot, and GetLinesOutside collects
 * boundary points into _res. All working state lives in instance fields that each PickFace call
 * resets, so calls on one instance must not overlap. Any exception yields an empty array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Design;
namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// 找图面区域点的类
    /// </summary>
    public class PickFaceClass
    {
        #region 简单变量
        /// <summary>
        /// 点线集
        /// </summary>
        private Dictionary<int,PLine> _plines=new Dictionary<int, PLine>();
        /// <summary>
        /// 点集
        /// </summary>
        private Dictionary<int,PDot> _pdots = new Dictionary<int, PDot>();
        /// <summary>
        /// 点集备份
        /// </summary>
        private Dictionary<int, PDot> _pdotsSave = new Dictionary<int, PDot>();
        /// <summary>
        /// 线集
        /// </summary>
        private List<int> _linesGot = new List<int>();
        /// <summary>
        /// 线信息集
        /// </summary>
        private Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>();
        /// <summary>
        /// 线框最右角的点的Key
        /// </summary>
        private int _stPt = 0;
        /// <summary>
        /// 最终返回的集合
        /// </summary>
        private List<PointF> _res = new List<PointF>();
        /// <summary>
        /// 寻找外框的递归计数
        /// </summary>
        private int _getLinesOutsideCount = 0;
        #endregion
        #region 图面处理
        /// <summary>
        ///所有线段化
        /// </summary>
        private void BefroePick()
        {
            // Builds the cut graph one part at a time. _lineAft holds the pieces of all parts
            // handled so far, _lineAftBuff holds the pieces of the current part, and
            // _lineAftTemplate holds the pieces that one earlier piece is broken into by the
            // current part. For each earlier piece, the meeting points with the current part are
            // found. Both the earlier piece (in the template) and the current part (in the buffer)
            // are cut at one shared dot, and the template then replaces the earlier piece in
            // _lineAft. Pieces are arcs or straight segments, and every dot lists the IDs of the
            // pieces that touch it.
            int drawAccuracy=32;
            // _lineAft is the running result. It holds every piece kept from earlier parts, with
            // Stp and Edp naming keys of _pdots. A piece that is cut is replaced where it stands
            // by its halves, so the list order follows the order in which parts and cuts were
            // handled, not any geometric order.
            List<PLine> _lineAft = new List<PLine>();
            // dotID and lineID only count up, so a dot or piece created later never reuses an ID,
            // even after merges or splits have removed older ones. A piece that is cut disappears
            // with its ID, and its two halves take the next two IDs from lineID.
            int dotID = 0;
            int lineID = 0;
            // One tolerance serves the whole method: point equality through Equals2, the
            // point-on-line and point-on-arc tests through MouseControl, and the slope comparison
            // for straight pieces. Two points that Equals2 judges equal within it become one dot,
            // which is how pieces of different parts end up sharing a dot.
            float arcAngle = (float)0.05;
            // The template is cleared and reseeded with a single earlier piece before each test.
            // Cuts made by the current part replace entries inside it, and at the end its whole
            // content is copied back over that earlier piece in _lineAft.
            List<PLine> _lineAftTemplate = new List<PLine>();
            // The buffer holds the pieces of the part being added. Cuts made to the current part
            // land here, and the buffer joins _lineAft only after the part has been tested against
            // every earlier piece.
            List<PLine> _lineAftBuff = new List<PLine>();
            // Each new part is tested against the pieces of all parts handled before it, in the
            // order the dictionary yields them. The later part of any two always does the cutting,
            // and a part is never tested against its own pieces except for polyline self
            // crossings.
            foreach(var k in _partsList)
            {
                int key = k.Key;
                // The buffer is cleared for each part. A part skipped by one of the continue
                // statements below therefore adds no pieces to _lineAft, because the append after
                // the switch is bypassed as well.
                _lineAftBuff.Clear();
                // Only the three kinds handled below produce pieces. A part of any other kind
                // leaves the buffer empty and adds nothing.
                switch (_partsList[key].PartsKind)
                {
                    #region 线段规划
                    case Kind.line:
                        {
                            // A zero-length line has no direction to follow in the boundary walk,
                            // so it is dropped. Inside the switch, continue moves the outer
                            // foreach on to the next part, before any dots are made.
                            if (_partsList[key].Stp == _partsList[key].Edp)
                            continue;
                            // A new line always starts with two dots of its own, even when an end
                            // lands on an existing dot. The two are merged later only if a meeting
                            // point is found at that spot and matched to both.
                            PDot stp = new PDot() { ID = dotID++, Pt = (PointF)_partsList[key].Stp, Lines = new List<int>() };
                            PDot edp = new PDot() { ID = dotID++, Pt = (PointF)_partsList[key].Edp,Lines=new List<int>()};
                            // StpNext and EdpNext give the direction in which a piece leaves each
                            // of its ends. For a straight piece, each is simply the opposite end.
                            // GetLinesOutside measures its turning angles against these points, so
                            // every piece made here or by a cut must carry both.
                            PLine templine = new PLine() { 
                                ID = lineID++, 
                                OldID = key, 
                                Stp = stp.ID, 
                                Edp = edp.ID ,
                                StpNext=(PointF)_partsList[key].Edp,
                                EdpNext=(PointF)_partsList[key].Stp,
                            };
                            // A dot's Lines list is what the boundary walk and RemoveSingle read
                            // to find its pieces. Every cut and merge below therefore keeps these
                            // lists in step with the Stp and Edp values of the pieces.
                            stp.Lines.Add(templine.ID); 
                            edp.Lines.Add(templine.ID);
                            _lineAftBuff.Add(templine);
                            _pdots.Add(stp.ID, stp);
                            _pdots.Add(edp.ID, edp);
                            #region 递归切割线段
                            // Earlier pieces are visited from the end of _lineAft backwards. A cut
                            // replaces _lineAft[j] with its halves at j, j+1 and so on, and
                            // walking downward means those inserted halves, already cut by this
                            // part, are not tested again.
                            for (int j = _lineAft.Count - 1; j >= 0; j--)
                            {
                                // The template restarts with just the earlier piece, so cuts found
                                // for this piece are applied only to its own halves.
                                _lineAftTemplate.Clear();
                                _lineAftTemplate.Add(_lineAft[j]);
                                // The meeting test depends on the kind of the part the earlier
                                // piece came from, which is found through OldID. A piece made by
                                // cutting a polyline is still straight and shares the line case.
                                switch (_partsList[_lineAft[j].OldID].PartsKind)
                                {
                                    case Kind.line:
                                    case Kind.polyLine:
                                        {
                                            #region 一次切割线线段
                                            // For two straight pieces, the first candidate is the
                                            // crossing point of the two lines through them, as
                                            // returned by UiMath.LineIntersectPoint.
                                            PointF[] res = new PointF[] { UiMath.LineIntersectPoint(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt, (PointF)_partsList[key].Stp, (PointF)_partsList[key].Edp) };//计算交叉点，即切割点
                                            // result is the difference between the LineK values of
                                            // the earlier piece and the current line. For example,
                                            // values of 1.02 and 1.00 give 0.02.
                                            var result = UiMath.LineK(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt) - UiMath.LineK((PointF)_partsList[key].Stp, (PointF)_partsList[key].Edp);
                                            // An empty crossing, or a LineK difference inside
                                            // ±0.05, sends the pair to LineCollinearPoint, which
                                            // supplies the shared points of overlapping pieces
                                            // instead. With the 0.02 above, the collinear search
                                            // is the one used.
                                            if (res[0].IsEmpty || result < arcAngle && result > -arcAngle) res = UiMath.LineCollinearPoint(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt, (PointF)_partsList[key].Stp, (PointF)_partsList[key].Edp, arcAngle);//计算共线交叉点
                                            // With no candidate point, continue moves to the next
                                            // earlier piece. This skips both cutting and the
                                            // copy-back, so _lineAft[j] stays exactly as it was.
                                            if (res.Length < 1)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                //一定要点进线中间
                                                if (MouseControl.CatchLine((PointF)_partsList[key].Stp, (PointF)_partsList[key].Edp, res[0], arcAngle) && MouseControl.CatchLine(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt, res[0], arcAngle))
                                                    for (int r = 0; r < res.Length; r++)
                                                    {
                                                        // tem ends as the ID of the dot where res[r] lies on
                                                        // the earlier piece. It is an existing end dot when
                                                        // the point coincides with one, or a new dot when
                                                        // the point falls inside a piece. It stays -1 when
                                                        // the point lies on none of the template pieces.
                                                        int tem = -1;
                                                        //寻找目标线段中的swh
                                                        for (int x = _lineAftTemplate.Count - 1; x >= 0; x--)
                                                        {
                                                            //如果撞上了其中的端点
                                                            if (res[r].Equals2(_pdots[_lineAftTemplate[x].Stp].Pt, arcAngle))
                                                            {
                                                                // Reusing the end dot keeps a single dot at a spot
                                                                // that already has one. A second dot there would
                                                                // leave the two parts touching without being joined
                                                                // in the graph.
                                                                tem = _lineAftTemplate[x].Stp;
                                                                break;
                                                            }
                                                            if (res[r].Equals2(_pdots[_lineAftTemplate[x].Edp].Pt, arcAngle))
                                                            {
                                                                // The same reuse applies at the far end of the
                                                                // template piece.
                                                                tem = _lineAftTemplate[x].Edp;
                                                                break;
                                                            }
                                                            //如果找到那条线了
                                                            if (MouseControl.CatchLine(_pdots[_lineAftTemplate[x].Stp].Pt, _pdots[_lineAftTemplate[x].Edp].Pt, res[r], arcAngle))
                                                            {
                                                                //这是切割线
                                                                PDot pdot = new PDot() { ID = dotID++, Pt = res[r],Lines=new List<int>()};
                                                                //切割线子段
                                                                PLine p0, p1;
                                                                // p0 runs from the old start dot to the cut dot, and
                                                                // p1 from the cut dot to the old end dot. Both keep
                                                                // OldID, so later lookups still reach the original
                                                                // part. Cutting (0,0)-(10,0) at (5,0) gives p0 with
                                                                // StpNext (5,0) and EdpNext (0,0), and p1 with
                                                                // StpNext (10,0) and EdpNext (5,0).
                                                                p0 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftTemplate[x].OldID,
                                                                    Stp = _lineAftTemplate[x].Stp,
                                                                    Edp = pdot.ID,
                                                                    StpNext = res[r],
                                                                    EdpNext = _pdots[_lineAftTemplate[x].Stp].Pt,
                                                                };
                                                                // p1 inherits the old end dot, so the end dot's list
                                                                // must swap the retired piece ID for p1 and not for
                                                                // p0.
                                                                p1 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftTemplate[x].OldID,
                                                                    Stp = pdot.ID,
                                                                    Edp = _lineAftTemplate[x].Edp,
                                                                    StpNext = _pdots[_lineAftTemplate[x].Edp].Pt,
                                                                    EdpNext = res[r],
                                                                };
                                                                // Each old end dot drops the ID of the piece being
                                                                // retired and takes the half that now touches it.
                                                                // The dot is read, changed and stored back so the
                                                                // update lands in _pdots whatever kind of type PDot
                                                                // is.
                                                                PDot pdotswich = _pdots[_lineAftTemplate[x].Stp];
                                                                if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                    pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                pdotswich.Lines.Add(p0.ID);
                                                                _pdots[_lineAftTemplate[x].Stp] = pdotswich;

                                                                // The end dot gets the same swap, this time to p1.
                                                                pdotswich = _pdots[_lineAftTemplate[x].Edp];
                                                                if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                    pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                pdotswich.Lines.Add(p1.ID);
                                                                _pdots[_lineAftTemplate[x].Edp] = pdotswich;

                                                                // The new cut dot touches exactly the two halves.
                                                                pdot.Lines.Add(p0.ID);
                                                                pdot.Lines.Add(p1.ID);

                                                                // Inserting at x+1 and x+2 before removing x leaves
                                                                // p0 at x and p1 at x+1, so the template keeps its
                                                                // pieces in order along the earlier piece.
                                                                _lineAftTemplate.Insert(x + 1, p0);
                                                                _lineAftTemplate.Insert(x + 2, p1);
                                                                
                                                                // Removing the original last means the indexes used
                                                                // in the two inserts still refer to the positions
                                                                // around it.
                                                                _lineAftTemplate.RemoveAt(x);
                                                                // The dot is stored only after its Lines list holds
                                                                // both halves. Its ID then becomes the shared dot
                                                                // for the current part's cut.
                                                                _pdots.Add(pdot.ID, pdot);
                                                                // The break stops the template search, because one
                                                                // point can split only one template piece.
                                                                tem = pdot.ID;
                                                                break;
                                                            }

                                                        }
                                                        //如果没找到创建的新点的话
                                                        if(tem == -1)
                                                        {
                                                            // A point that missed every template piece is not
                                                            // applied to the current part either, so neither
                                                            // side is cut there and the loop moves to the next
                                                            // point.
                                                            continue;
                                                        }
                                                        //遍历新产生的线，切，并且改变bufflist中点的信息
                                                        for (int oldLineID = _lineAftBuff.Count - 1; oldLineID >= 0; oldLineID--)
                                                        {
                                                            //先检查swh是否找到端点
                                                            if (res[r].Equals2(_pdots[_lineAftBuff[oldLineID].Stp].Pt, arcAngle))
                                                            {
                                                                //如果已经指向新点
                                                                if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Stp))
                                                                {
                                                                    // The point matches the start of a buffer piece, so
                                                                    // that start must become dot tem for both parts to
                                                                    // share it. When the buffer piece's start dot is no
                                                                    // longer a key of _pdots, Stp is simply set to tem.
                                                                    PLine p =_lineAftBuff[oldLineID];
                                                                    p.Stp = tem;
                                                                    _lineAftBuff[oldLineID] = p;
                                                                }
                                                                //如果已经重定向，那么再交换
                                                                else if (_lineAftBuff[oldLineID].Stp != tem)
                                                                {
                                                                    // Merge: cc is the current part's own dot at the
                                                                    // same spot as tem. Its piece IDs not already on tem
                                                                    // are copied over, every Stp or Edp equal to cc is
                                                                    // set to tem, and cc is deleted. Example: if the new
                                                                    // line starts at dot 12 at (3,4) and the earlier
                                                                    // piece ends at dot 5 there, dot 5 gains dot 12's
                                                                    // pieces and dot 12 disappears.
                                                                    var cc = _lineAftBuff[oldLineID].Stp;
                                                                    for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                        if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                            _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                    // The buffer, _lineAft and the template can each
                                                                    // still name cc, so all three are rewritten. A
                                                                    // missed reference would make a later _pdots lookup
                                                                    // throw, and PickFace turns that into an empty
                                                                    // result.
                                                                    for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftBuff[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftBuff[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // _lineAft can name cc when an earlier merge or cut
                                                                    // has already spread this dot into the finished
                                                                    // pieces.
                                                                    for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAft[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                        if (_lineAft[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // The template may hold halves just made at this
                                                                    // spot, so it is rewritten too, before it is copied
                                                                    // back into _lineAft.
                                                                    for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // cc goes only after its piece IDs were copied to
                                                                    // tem and no list still points at it.
                                                                    _pdots.Remove(cc);
                                                                }
                                                                // After one matching buffer piece, the scan stops.
                                                                // Other buffer pieces ending at the same spot keep
                                                                // whatever dot they already have.
                                                                break;
                                                            }
                                                            // This is the same handling for a match at the end
                                                            // of a buffer piece: a direct repoint when the dot
                                                            // is gone, otherwise a merge of the end dot into
                                                            // tem.
                                                            if (res[r].Equals2(_pdots[_lineAftBuff[oldLineID].Edp].Pt, arcAngle))
                                                            {
                                                                //如果已经指向新点
                                                                if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Edp))
                                                                {
                                                                    PLine p = _lineAftBuff[oldLineID];
                                                                    p.Edp = tem;
                                                                    _lineAftBuff[oldLineID] = p;
                                                                }
                                                                //如果已经重定向，那么再交换
                                                                else if (_lineAftBuff[oldLineID].Edp != tem)
                                                                {
                                                                    // cc is here the buffer piece's end dot, merged into
                                                                    // tem exactly as a start dot would be.
                                                                    var cc = _lineAftBuff[oldLineID].Edp;
                                                                    for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                        if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                            _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                    // Every buffer piece whose start or end is cc is
                                                                    // repointed, not only the one that matched.
                                                                    for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftBuff[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftBuff[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // Finished pieces in _lineAft that reach cc are
                                                                    // repointed to tem.
                                                                    for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAft[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                        if (_lineAft[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // The template is repointed last, before the
                                                                    // copy-back brings its pieces into _lineAft.
                                                                    for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // With all references moved, cc is dropped from
                                                                    // _pdots.
                                                                    _pdots.Remove(cc);
                                                                }
                                                                break;
                                                            }
                                                            //再检查是否被划到
                                                            if (MouseControl.CatchLine(_pdots[_lineAftBuff[oldLineID].Stp].Pt, _pdots[_lineAftBuff[oldLineID].Edp].Pt, res[r], arcAngle))
                                                            {
                                                                //断开并在新点连创建line 
                                                                PDot pdot = _pdots[tem];
                                                                // The point lies inside a buffer piece, so that
                                                                // piece is cut at dot tem, the same dot used on the
                                                                // earlier piece. This shared dot is what joins the
                                                                // two parts in the graph. The halves are straight,
                                                                // with the cut point and the old ends as direction
                                                                // hints.
                                                                PLine p0 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID= _lineAftBuff[oldLineID].OldID,
                                                                    Stp = _lineAftBuff[oldLineID].Stp,
                                                                    Edp = pdot.ID,
                                                                    StpNext = pdot.Pt,
                                                                    EdpNext = _pdots[_lineAftBuff[oldLineID].Stp].Pt,
                                                                };
                                                                // The second half runs from the shared dot to the
                                                                // buffer piece's old end.
                                                                PLine p1 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftBuff[oldLineID].OldID, 
                                                                    Stp = pdot.ID,
                                                                    Edp = _lineAftBuff[oldLineID].Edp,
                                                                    StpNext = _pdots[_lineAftBuff[oldLineID].Edp].Pt,
                                                                    EdpNext = pdot.Pt,
                                                                };
                                                                // The buffer piece's old start dot swaps the retired
                                                                // ID for p0, and its old end dot swaps it for p1.
                                                                PDot pdotswich = _pdots[_lineAftBuff[oldLineID].Stp];
                                                                if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                    pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                                pdotswich.Lines.Add(p0.ID);
                                                                _pdots[_lineAftBuff[oldLineID].Stp] = pdotswich;

                                                                pdotswich = _pdots[_lineAftBuff[oldLineID].Edp];
                                                                if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                    pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                                pdotswich.Lines.Add(p1.ID);
                                                                _pdots[_lineAftBuff[oldLineID].Edp] = pdotswich;

                                                                // tem now also touches the two buffer halves, on top
                                                                // of the two template halves it already had.
                                                                pdot.Lines.Add(p0.ID);
                                                                pdot.Lines.Add(p1.ID);
                                                                
                                                                // The halves go in above the scan position, so the
                                                                // downward scan over the buffer does not test them
                                                                // again for this point.
                                                                _lineAftBuff.Insert(oldLineID + 1, p0);
                                                                _lineAftBuff.Insert(oldLineID + 2, p1);
                                                                _lineAftBuff.RemoveAt(oldLineID);
                                                                // tem was read from _pdots and is stored back after
                                                                // gaining its two new pieces.
                                                                _pdots[tem] = pdot;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                {
                                                    //再拷贝新线到lineAft中
                                                    for (int u = 0; u < _lineAftTemplate.Count; u++)
                                                        _lineAft.Insert(j + u + 1, _lineAftTemplate[u]);
                                                    // The template replaces _lineAft[j]: its pieces are
                                                    // inserted right after j, then j is removed. The
                                                    // preceding if guards only the loop over res, so
                                                    // this block runs for every non-empty res. With no
                                                    // cut, the template holds just the original piece
                                                    // and the swap changes nothing.
                                                    _lineAft.RemoveAt(j);
                                                }
                                            }
                                                // The break leaves the inner switch, and the j loop
                                                // carries on with the next earlier piece.
                                                break;
                                            #endregion
                                        }
                                    case Kind.arc:
                                        {
                                            #region 一次切割弧线段
                                            //特征点先算
                                            List<PointF> specialPoints = new List<PointF>();
                                            // For an earlier arc piece, the candidates are where
                                            // the current line meets the full circle of that
                                            // piece's part, with tolerance 0.1, plus whatever
                                            // UiMath.JointlyPoint returns for the two pairs of end
                                            // points.
                                            PointF[] res1 = UiMath.LineIntersectArcPoint((PointF)_partsList[key].Stp, (PointF)_partsList[key].Edp, (PointF)_partsList[_lineAft[j].OldID].Ctp, _partsList[_lineAft[j].OldID].R, 0.1);
                                            if (res1 != null)
                                                specialPoints.AddRange(res1);
                                            // A point already in the list is not added again, so a
                                            // point returned by both calls leads to a single cut.
                                            res1 = UiMath.JointlyPoint((PointF)_partsList[key].Stp, (PointF)_partsList[key].Edp, _pdots[_lineAft[j].Edp].Pt, _pdots[_lineAft[j].Stp].Pt, arcAngle);
                                            if (res1 != null)
                                                for (int u = 0; u < res1.Length; u++)
                                                    if (!specialPoints.Contains(res1[u]))
                                                        specialPoints.Add(res1[u]);
                                            // Each candidate point is applied on its own, and
                                            // later points see the pieces left by earlier cuts.
                                            for (int r = 0; r < specialPoints.Count; r++)
                                            {
                                                //一定要点进弧线
                                                if (!(MouseControl.CatchSLArc(_pdots[_lineAft[j].Edp].Pt, _pdots[_lineAft[j].Stp].Pt, (PointF)_partsList[_lineAft[j].OldID].Ctp, specialPoints[r], UiMath.IsItLargeArc((PointF)_partsList[_lineAft[j].OldID].Ctp, _pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt), _partsList[_lineAft[j].OldID].R, arcAngle) && MouseControl.CatchLine((PointF)_partsList[key].Stp,(PointF)_partsList[key].Edp,specialPoints[r],arcAngle)))
                                                {
                                                    // A circle point outside the arc piece, or outside
                                                    // the current line, is skipped. The arc test passes
                                                    // the piece's end before its start and takes the
                                                    // large-arc flag from IsItLargeArc on the centre and
                                                    // ends, because a cut piece spans only part of the
                                                    // original arc.
                                                    continue;
                                                }
                                                {
                                                    // tem plays the same role as in the line case: the
                                                    // dot on the earlier arc where this point sits, or
                                                    // -1.
                                                    int tem = -1;//为了避免同名变量冲突，直接遍历暂时改为寻找端点。
                                                    //寻找目标线段中的swh
                                                    for (int x = _lineAftTemplate.Count - 1; x >= 0; x--)
                                                    {
                                                        //如果撞上了端点
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftTemplate[x].Stp].Pt, arcAngle))
                                                        {
                                                            // A point on an end of an arc piece reuses that end
                                                            // dot, so no second dot is made at the spot.
                                                            tem = _lineAftTemplate[x].Stp;
                                                            break;
                                                        }
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftTemplate[x].Edp].Pt, arcAngle))
                                                        {
                                                            tem = _lineAftTemplate[x].Edp;
                                                            break;
                                                        }
                                                        //如果找到那段弧线了
                                                        if (MouseControl.CatchSLArc(_pdots[_lineAftTemplate[x].Edp].Pt, _pdots[_lineAftTemplate[x].Stp].Pt, (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp,
                                                            specialPoints[r], UiMath.IsItLargeArc((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Stp].Pt, _pdots[_lineAftTemplate[x].Edp].Pt), _partsList[_lineAftTemplate[x].OldID].R, (float)arcAngle))
                                                        {
                                                            //这是切割点
                                                            PDot pdot = new PDot() { ID = dotID++, Pt = specialPoints[r],Lines=new List<int>()};
                                                         #region 计算弧线信息
                                                            // The arc piece is cut into two arcs. GetPolyFromArc
                                                            // samples the first arc from the old start angle to
                                                            // the cut angle with accuracy 32. LPoint[1] is the
                                                            // first sample after the start and LPoint[Length-2]
                                                            // the last before the cut, so they give the
                                                            // directions in which p0 leaves its two ends; at
                                                            // least two samples are needed.
                                                            PointF[] LPoint= SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftTemplate[x].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Stp].Pt),(double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, pdot.Pt) , (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp);
                                                            //切割弧线子段
                                                            PLine p0, p1;
                                                            p0 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftTemplate[x].OldID,
                                                                Stp = _lineAftTemplate[x].Stp,
                                                                Edp = pdot.ID,
                                                                StpNext = LPoint[1],
                                                                EdpNext = LPoint[LPoint.Length - 2],
                                                            };
                                                            // The second arc is sampled from the cut angle to
                                                            // the old end angle, and its inner samples become
                                                            // p1's direction hints.
                                                            LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftTemplate[x].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, pdot.Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Edp].Pt), (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp);
                                                            p1 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftTemplate[x].OldID,
                                                                Stp = pdot.ID,
                                                                Edp = _lineAftTemplate[x].Edp,
                                                                StpNext = LPoint[1],
                                                                EdpNext = LPoint[LPoint.Length - 2],
                                                            };
                                                         #endregion
                                                            // The end dots of the arc piece swap the retired ID
                                                            // for the half that now touches them, as in the
                                                            // straight case.
                                                            PDot pdotswich = _pdots[_lineAftTemplate[x].Stp];
                                                            if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                            pdotswich.Lines.Add(p0.ID);
                                                            _pdots[_lineAftTemplate[x].Stp] = pdotswich;

                                                            pdotswich = _pdots[_lineAftTemplate[x].Edp];
                                                            if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                            pdotswich.Lines.Add(p1.ID);
                                                            _pdots[_lineAftTemplate[x].Edp] = pdotswich;

                                                            // The cut dot enters _pdots touching exactly the two
                                                            // arc halves.
                                                            pdot.Lines.Add(p0.ID);
                                                            pdot.Lines.Add(p1.ID);

                                                            // The halves take the template slot of the arc they
                                                            // replace, keeping the order along the arc.
                                                            _lineAftTemplate.Insert(x + 1, p0);
                                                            _lineAftTemplate.Insert(x + 2, p1);

                                                            _lineAftTemplate.RemoveAt(x);
                                                            // The dot is stored now that its piece list is
                                                            // complete, and tem takes its ID.
                                                            _pdots.Add(pdot.ID, pdot);
                                                            tem = pdot.ID;
                                                            break;
                                                        }
                                                    }
                                                    //如果没找到创建的新点
                                                    if (tem == -1)
                                                    {
                                                        // No arc piece took the point, so the current line
                                                        // is not cut there either.
                                                        continue;
                                                    }
                                                    //遍历新产生的线，切，并且改变bufflist中点的信息
                                                    for (int oldLineID = _lineAftBuff.Count - 1; oldLineID >= 0; oldLineID--)
                                                    {
                                                        //先检查swh是否找到端点
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftBuff[oldLineID].Stp].Pt, arcAngle))
                                                        {
                                                            //如果已经指向新点
                                                            if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Stp))
                                                            {
                                                                // The buffer piece here is straight, and its start
                                                                // is set to tem when its old start dot is no longer
                                                                // in _pdots.
                                                                PLine p = _lineAftBuff[oldLineID];
                                                                p.Stp = tem;
                                                                _lineAftBuff[oldLineID] = p;
                                                            }
                                                            //如果已经重定向，那么再交换
                                                            else if (_lineAftBuff[oldLineID].Stp != tem)
                                                            {
                                                                // Merging the line's own start dot into the arc's
                                                                // dot at the same spot joins the two parts there.
                                                                var cc = _lineAftBuff[oldLineID].Stp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                // The repointing loops cover the buffer, _lineAft
                                                                // and the template, for the same reason as in the
                                                                // line case.
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // The merged dot is removed once nothing refers to
                                                                // it.
                                                                _pdots.Remove(cc);
                                                            }
                                                            // This break ends the buffer scan after the first
                                                            // piece whose start matched.
                                                            break;
                                                        }
                                                        // An end match on a buffer piece is handled in the
                                                        // same way as a start match.
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftBuff[oldLineID].Edp].Pt, arcAngle))
                                                        {
                                                            //如果已经指向新点
                                                            if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Edp))
                                                            {
                                                                PLine p = _lineAftBuff[oldLineID];
                                                                p.Edp = tem;
                                                                _lineAftBuff[oldLineID] = p;
                                                            }
                                                            //如果已经重定向，那么再交换
                                                            else if (_lineAftBuff[oldLineID].Edp != tem)
                                                            {
                                                                // The end dot of the buffer piece is folded into
                                                                // tem.
                                                                var cc = _lineAftBuff[oldLineID].Edp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // The folded dot is dropped from _pdots.
                                                                _pdots.Remove(cc);
                                                            }
                                                            break;
                                                        }
                                                        //再检查是否被划到
                                                        if (MouseControl.CatchLine(_pdots[_lineAftBuff[oldLineID].Stp].Pt, _pdots[_lineAftBuff[oldLineID].Edp].Pt, specialPoints[r], arcAngle))
                                                        {
                                                            //断开并在新点连创建line 
                                                            PDot pdot = _pdots[tem];
                                                            // The current part here is a straight line, so a
                                                            // point inside one of its buffer pieces cuts that
                                                            // piece straight, using the cut point and the old
                                                            // ends as hints.
                                                            PLine p0 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID= _lineAftBuff[oldLineID].OldID,
                                                                Stp = _lineAftBuff[oldLineID].Stp,
                                                                Edp = pdot.ID,
                                                                StpNext = pdot.Pt,
                                                                EdpNext = _pdots[_lineAftBuff[oldLineID].Stp].Pt,
                                                            };
                                                            PLine p1 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftBuff[oldLineID].OldID,
                                                                Stp = pdot.ID,
                                                                Edp = _lineAftBuff[oldLineID].Edp,
                                                                StpNext = _pdots[_lineAftBuff[oldLineID].Edp].Pt,
                                                                EdpNext = pdot.Pt,
                                                            };
                                                            // The old end dots of the buffer piece are updated
                                                            // to name the halves that now touch them.
                                                            PDot pdotswich = _pdots[_lineAftBuff[oldLineID].Stp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                            pdotswich.Lines.Add(p0.ID);
                                                            _pdots[_lineAftBuff[oldLineID].Stp] = pdotswich;

                                                            pdotswich = _pdots[_lineAftBuff[oldLineID].Edp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                            pdotswich.Lines.Add(p1.ID);
                                                            _pdots[_lineAftBuff[oldLineID].Edp] = pdotswich;

                                                            pdot.Lines.Add(p0.ID);
                                                            pdot.Lines.Add(p1.ID);

                                                            // The halves go above the scan position, so they are
                                                            // not rescanned for this point.
                                                            _lineAftBuff.Insert(oldLineID + 1, p0);
                                                            _lineAftBuff.Insert(oldLineID + 2, p1);
                                                            _lineAftBuff.RemoveAt(oldLineID);
                                                            _pdots[tem] = pdot;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            {
                                                //再拷贝新线到lineAft中
                                                for (int u = 0; u < _lineAftTemplate.Count; u++)
                                                    _lineAft.Insert(j + u + 1, _lineAftTemplate[u]);
                                                // This copy-back runs for every earlier arc piece,
                                                // even when no point was applied. In that case the
                                                // template holds only the original piece and
                                                // _lineAft is unchanged.
                                                _lineAft.RemoveAt(j);
                                            }
                                                // Leaves the inner switch for this earlier arc
                                                // piece.
                                                break;
                                            #endregion
                                        }
                                }
                            }
                            #endregion

                        }
                        // This break ends the line case. The buffer is added to _lineAft after the
                        // switch.
                        break;
                    #endregion
                    #region 弧线规划
                    case Kind.arc:
                        {
                            // An arc with radius 0 has nothing to cut or follow. It is skipped
                            // before any dots are made, and continue moves on to the next part.
                            if (_partsList[key].R == 0)
                                continue;
                            // Both end dots take IDs from dotID here, even if the end dot is
                            // replaced by the start dot just below.
                            PDot stp = new PDot() { ID = dotID++, Pt = (PointF)_partsList[key].Stp, Lines = new List<int>() };
                            PDot edp = new PDot() { ID = dotID++, Pt = (PointF)_partsList[key].Edp, Lines = new List<int>() };
                            // Coinciding ends mean a full circle or nothing: a large arc keeps a
                            // single dot as both ends, and a small one is dropped.
                            if (SpecialPointStaticClasses.IsEquals(_partsList[key].Stp, _partsList[key].Edp))
                            {
                                if (_partsList[key].IsLagArc)
                                    edp = stp;
                                else continue;
                            }
                            // Direction hints come from the part's own Points. StpNext is
                            // Points[2], or the last point when there are at most 2. EdpNext is
                            // Points[Length-3], or Points[0] when there are at most 3. For 5
                            // points both are Points[2]; for 4 points they are Points[2] and
                            // Points[1]; for 2 points, Points[1] and Points[0].
                            PLine templine = new PLine()
                            {
                                ID = lineID++,
                                OldID = key,
                                Stp = stp.ID,
                                Edp = edp.ID,
                                StpNext = (PointF)(_partsList[key].Points.Length>2?
                                _partsList[key].Points[2]:
                                _partsList[key].Points[_partsList[key].Points.Length - 1]),
                                EdpNext = (PointF)(_partsList[key].Points.Length > 3 ?
                                _partsList[key].Points[_partsList[key].Points.Length - 3] :
                                _partsList[key].Points[0])
                            };
                            // For a full circle, the single dot lists the piece once and is added
                            // to _pdots once, since adding the same key twice would throw.
                            stp.Lines.Add(templine.ID);
                            if (stp.ID != edp.ID)
                                edp.Lines.Add(templine.ID);
                            _lineAftBuff.Add(templine);
                            _pdots.Add(stp.ID, stp);
                            if (stp.ID != edp.ID)
                                _pdots.Add(edp.ID, edp);
                            #region 递归切割线段
                            // The new arc is tested against every earlier piece, again from the
                            // end of _lineAft so that inserted halves are not revisited.
                            for (int j = _lineAft.Count - 1; j >= 0; j--)
                            {
                                _lineAftTemplate.Clear();
                                _lineAftTemplate.Add(_lineAft[j]);
                                switch (_partsList[_lineAft[j].OldID].PartsKind)
                                {
                                    case Kind.line:
                                    case Kind.polyLine:
                                        {
                                            #region 一次切割线线段
                                            // An earlier straight piece meets the current arc
                                            // where it crosses the arc's full circle, with
                                            // tolerance 0.1, or at the points JointlyPoint returns
                                            // for the end pairs.
                                            List<PointF> specialPoints = new List<PointF>();
                                            //特征点先算
                                            PointF[] res1 = UiMath.LineIntersectArcPoint(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt, (PointF)_partsList[key].Ctp, _partsList[key].R, 0.1);
                                            if (res1 != null)
                                                specialPoints.AddRange(res1);
                                            // Duplicates are filtered as they are added, so each
                                            // spot is applied once.
                                            res1 = UiMath.JointlyPoint(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt, (PointF)_partsList[key].Edp, (PointF)_partsList[key].Stp,arcAngle);
                                            if(res1 != null)
                                            for (int u = 0; u < res1.Length; u++)
                                                if (!specialPoints.Contains(res1[u]))
                                                    specialPoints.Add(res1[u]);
                                            // Each candidate must lie both on the whole current
                                            // arc and on the earlier straight piece.
                                            for (int r = 0; r < specialPoints.Count; r++)
                                            {
                                                //一定要点进弧线
                                                if(!(MouseControl.CatchSLArc((PointF)_partsList[key].Edp, (PointF)_partsList[key].Stp, (PointF)_partsList[key].Ctp, specialPoints[r], _partsList[key].IsLagArc, _partsList[key].R, arcAngle) && MouseControl.CatchLine(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt,specialPoints[r],arcAngle)))
                                                {
                                                    // The test uses the part's own IsLagArc flag and end
                                                    // points, because it checks the current arc as a
                                                    // whole and not its buffer pieces.
                                                    continue;
                                                }
                                                {
                                                    // tem marks the dot on the earlier straight piece
                                                    // where this point sits.
                                                    int tem = -1;//为了避免同名变量冲突，直接遍历暂时改为寻找端点。
                                                    //寻找目标线段中的swh
                                                    for (int x = _lineAftTemplate.Count - 1; x >= 0; x--)
                                                    {
                                                        //如果撞上了端点
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftTemplate[x].Stp].Pt, arcAngle))
                                                        {
                                                            // A point on an end of a straight piece reuses that
                                                            // end dot.
                                                            tem = _lineAftTemplate[x].Stp;
                                                            break;
                                                        }
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftTemplate[x].Edp].Pt, arcAngle))
                                                        {
                                                            tem = _lineAftTemplate[x].Edp;
                                                            break;
                                                        }
                                                        //如果找到那条线了
                                                        if (MouseControl.CatchLine(_pdots[_lineAftTemplate[x].Stp].Pt, _pdots[_lineAftTemplate[x].Edp].Pt, specialPoints[r],arcAngle))
                                                        {
                                                            //这是切割点
                                                            PDot pdot = new PDot() { ID = dotID++, Pt = specialPoints[r], Lines = new List<int>() };
                                                           {
                                                                //切割线子段
                                                                PLine p0, p1;
                                                                // The earlier straight piece is cut straight: each
                                                                // half points at its opposite end, with the cut
                                                                // point as the inner hint.
                                                                p0 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftTemplate[x].OldID,
                                                                    Stp = _lineAftTemplate[x].Stp,
                                                                    Edp = pdot.ID,
                                                                    StpNext = specialPoints[r],
                                                                    EdpNext = _pdots[_lineAftTemplate[x].Stp].Pt
                                                                };
                                                                p1 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftTemplate[x].OldID,
                                                                    Stp = pdot.ID,
                                                                    Edp = _lineAftTemplate[x].Edp,
                                                                    StpNext = _pdots[_lineAftTemplate[x].Edp].Pt,
                                                                    EdpNext = specialPoints[r]
                                                                };
                                                                // The end dots of the straight piece are updated so
                                                                // that each names the half that now touches it.
                                                                PDot pdotswich = _pdots[_lineAftTemplate[x].Stp];
                                                                if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                    pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                pdotswich.Lines.Add(p0.ID);
                                                                _pdots[_lineAftTemplate[x].Stp] = pdotswich;

                                                                pdotswich = _pdots[_lineAftTemplate[x].Edp];
                                                                if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                    pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                pdotswich.Lines.Add(p1.ID);
                                                                _pdots[_lineAftTemplate[x].Edp] = pdotswich;

                                                                pdot.Lines.Add(p0.ID);
                                                                pdot.Lines.Add(p1.ID);

                                                                // The halves take the original's slot in the
                                                                // template, and the original is removed after them.
                                                                _lineAftTemplate.Insert(x + 1, p0);
                                                                _lineAftTemplate.Insert(x + 2, p1);
                                                                _lineAftTemplate.RemoveAt(x);
                                                            }
                                                            // The cut dot is stored, and its ID is kept in tem
                                                            // for cutting the arc's buffer.
                                                            _pdots.Add(pdot.ID, pdot);
                                                            tem = pdot.ID;
                                                            break;
                                                        }
                                                        }
                                                    //如果没找到创建的新点的话
                                                    if (tem == -1)
                                                    {
                                                        // The point missed the earlier piece, so the arc is
                                                        // not cut there.
                                                        continue;
                                                    }
                                                    //遍历新产生的线，切，并且改变bufflist中点的信息
                                                    for (int oldLineID = _lineAftBuff.Count - 1; oldLineID >= 0; oldLineID--)
                                                    {
                                                        //先检查swh是否找到端点
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftBuff[oldLineID].Stp].Pt, arcAngle))
                                                        {
                                                            //如果已经指向新点
                                                            if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Stp))
                                                            {
                                                                // A buffer arc starting at this spot is pointed at
                                                                // tem when its own start dot is gone from _pdots.
                                                                PLine p = _lineAftBuff[oldLineID];
                                                                p.Stp = tem;
                                                                _lineAftBuff[oldLineID] = p;
                                                            }
                                                            //如果已经重定向，那么再交换
                                                            else if (_lineAftBuff[oldLineID].Stp != tem)
                                                            {
                                                                // Merging the arc's own start dot into the straight
                                                                // piece's dot joins the two parts there.
                                                                var cc = _lineAftBuff[oldLineID].Stp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                // All lists that may name cc are rewritten to tem.
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // cc is removed after its pieces were handed to tem.
                                                                _pdots.Remove(cc);
                                                            }
                                                            // The scan stops after the first buffer piece that
                                                            // matched at its start.
                                                            break;
                                                        }
                                                        // A match at the end of a buffer arc is merged in
                                                        // the same way.
                                                        if (specialPoints[r].Equals2(_pdots[_lineAftBuff[oldLineID].Edp].Pt, arcAngle))
                                                        {
                                                            //如果已经指向新点
                                                            if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Edp))
                                                            {
                                                                PLine p = _lineAftBuff[oldLineID];
                                                                p.Edp = tem;
                                                                _lineAftBuff[oldLineID] = p;
                                                            }
                                                            //如果已经重定向，那么再交换
                                                            else if (_lineAftBuff[oldLineID].Edp != tem)
                                                            {
                                                                // The arc's end dot is folded into tem.
                                                                var cc = _lineAftBuff[oldLineID].Edp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // The folded end dot is removed.
                                                                _pdots.Remove(cc);
                                                            }
                                                            break;
                                                        }
                                                        //再检查是否被划到
                                                        if (MouseControl.CatchSLArc(_pdots[_lineAftBuff[oldLineID].Edp].Pt, _pdots[_lineAftBuff[oldLineID].Stp].Pt, (PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp,
                                                            specialPoints[r], UiMath.IsItLargeArc((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, _pdots[_lineAftBuff[oldLineID].Stp].Pt, _pdots[_lineAftBuff[oldLineID].Edp].Pt), _partsList[_lineAftBuff[oldLineID].OldID].R, arcAngle))
                                                        {
                                                            //断开并在新点连创建弧线
                                                            PDot pdot = _pdots[tem];
                                                            // The current part is an arc, so a hit inside a
                                                            // buffer piece cuts it into two arcs sampled by
                                                            // GetPolyFromArc, in the same way earlier arc pieces
                                                            // are cut. The first half runs from the old start
                                                            // angle to the cut angle.
                                                            PointF[] LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftBuff[oldLineID].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, _pdots[_lineAftBuff[oldLineID].Stp].Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, pdot.Pt), (PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp);
                                                            PLine p0 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftBuff[oldLineID].OldID,
                                                                Stp = _lineAftBuff[oldLineID].Stp,
                                                                Edp = pdot.ID,
                                                                StpNext = LPoint[1],
                                                                EdpNext = LPoint[LPoint.Length - 2],
                                                            };
                                                            // The second half runs from the cut angle to the old
                                                            // end angle, and its inner samples are the hints.
                                                            LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftBuff[oldLineID].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, pdot.Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, _pdots[_lineAftBuff[oldLineID].Edp].Pt), (PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp);
                                                            PLine p1 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftBuff[oldLineID].OldID,
                                                                Stp = pdot.ID,
                                                                Edp = _lineAftBuff[oldLineID].Edp,
                                                                StpNext = LPoint[1],
                                                                EdpNext = LPoint[LPoint.Length - 2],
                                                            };
                                                            // The old end dots of the buffer arc name the halves
                                                            // that now touch them.
                                                            PDot pdotswich = _pdots[_lineAftBuff[oldLineID].Stp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                            pdotswich.Lines.Add(p0.ID);
                                                            _pdots[_lineAftBuff[oldLineID].Stp] = pdotswich;

                                                            pdotswich = _pdots[_lineAftBuff[oldLineID].Edp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                            pdotswich.Lines.Add(p1.ID);
                                                            _pdots[_lineAftBuff[oldLineID].Edp] = pdotswich;

                                                            pdot.Lines.Add(p0.ID);
                                                            pdot.Lines.Add(p1.ID);

                                                            // The halves sit above the scan position, so they
                                                            // are not tested again for this point.
                                                            _lineAftBuff.Insert(oldLineID + 1, p0);
                                                            _lineAftBuff.Insert(oldLineID + 2, p1);
                                                            _lineAftBuff.RemoveAt(oldLineID);
                                                            _pdots[tem] = pdot;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            {
                                                //再拷贝新线到lineAft中
                                                for (int u = 0; u < _lineAftTemplate.Count; u++)
                                                    _lineAft.Insert(j + u + 1, _lineAftTemplate[u]);
                                                // The template replaces the earlier straight piece
                                                // in _lineAft, and this happens even when no point
                                                // was applied.
                                                _lineAft.RemoveAt(j);
                                            }
                                                // Leaves the inner switch for this earlier straight
                                                // piece.
                                                break;
                                            #endregion
                                        }
                                    case Kind.arc:
                                        {
                                            #region 二次计算交点，算出两段弧的交点
                                            // Two arcs first get ArcCollinearPoint, whose result
                                            // is used when it is not null. Otherwise
                                            // ArcIntersectPoint supplies the crossing points of
                                            // the two full circles.
                                            PointF[] res = UiMath.ArcCollinearPoint(_pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt, (PointF)_partsList[key].Stp, (PointF)_partsList[key].Edp, (PointF)_partsList[key].Ctp, _partsList[key].R, arcAngle);//计算共线交叉点
                                            if (res == null)
                                                res = UiMath.ArcIntersectPoint((PointF)_partsList[_lineAft[j].OldID].Ctp, _partsList[_lineAft[j].OldID].R, (PointF)_partsList[key].Ctp, _partsList[key].R);//交点，切割点
                                            // Null from both calls means no contact. The break
                                            // leaves the switch before the copy-back, so
                                            // _lineAft[j] stays as it was.
                                            if (res == null)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                // An empty array skips to the next earlier piece,
                                                // also without the copy-back.
                                                if (res.Length < 1)
                                                {
                                                    continue;
                                                }
                                                // Each point must lie on both arcs: on the earlier
                                                // piece with its computed large-arc flag, and on the
                                                // current arc with the part's own IsLagArc.
                                                for (int r = 0; r < res.Length; r++)
                                                {
                                                    //一定要落进弧线
                                                    if (MouseControl.CatchSLArc(_pdots[_lineAft[j].Edp].Pt, _pdots[_lineAft[j].Stp].Pt, (PointF)_partsList[_lineAft[j].OldID].Ctp, res[r], UiMath.IsItLargeArc((PointF)_partsList[_lineAft[j].OldID].Ctp, _pdots[_lineAft[j].Stp].Pt, _pdots[_lineAft[j].Edp].Pt), _partsList[_lineAft[j].OldID].R, arcAngle)
                                                        && MouseControl.CatchSLArc((PointF)_partsList[key].Edp, (PointF)_partsList[key].Stp, (PointF)_partsList[key].Ctp, res[r], _partsList[key].IsLagArc, _partsList[key].R, arcAngle))
                                                    {
                                                        // tem is the dot on the earlier arc for this point,
                                                        // or -1.
                                                        int tem = -1;//为了避免同名变量冲突，直接遍历暂时改为寻找端点。

                                                        //寻找目标线段中的swh
                                                        for (int x = _lineAftTemplate.Count - 1; x >= 0; x--)
                                                        {
                                                            //如果撞上了线段的端点
                                                            if (res[r].Equals2(_pdots[_lineAftTemplate[x].Stp].Pt, arcAngle))
                                                            {
                                                                // A point on an end of an earlier arc piece reuses
                                                                // that end dot.
                                                                tem = _lineAftTemplate[x].Stp;
                                                                break;
                                                            }
                                                            if (res[r].Equals2(_pdots[_lineAftTemplate[x].Edp].Pt, arcAngle))
                                                            {
                                                                tem = _lineAftTemplate[x].Edp;
                                                                break;
                                                            }
                                                            //如果找到那段弧线了
                                                            if (MouseControl.CatchSLArc(_pdots[_lineAftTemplate[x].Edp].Pt, _pdots[_lineAftTemplate[x].Stp].Pt, (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp,
                                                                res[r], UiMath.IsItLargeArc((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Stp].Pt, _pdots[_lineAftTemplate[x].Edp].Pt), _partsList[_lineAftTemplate[x].OldID].R, arcAngle))
                                                            {
                                                                //这是切割点
                                                                PDot pdot = new PDot() { ID = dotID++, Pt = res[r], Lines = new List<int>() };
                                                                {
                                                                    //弧线计算
                                                                    PointF[] LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftTemplate[x].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Stp].Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, pdot.Pt), (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp);
                                                                    //切割弧线子段
                                                                    PLine p0, p1;
                                                                    // The earlier arc is split at the point. The first
                                                                    // half runs from its start angle to the cut angle,
                                                                    // and the inner samples become its hints.
                                                                    p0 = new PLine()
                                                                    {
                                                                        ID = lineID++,
                                                                        OldID = _lineAftTemplate[x].OldID,
                                                                        Stp = _lineAftTemplate[x].Stp,
                                                                        Edp = pdot.ID,
                                                                        StpNext = LPoint[1],
                                                                        EdpNext = LPoint[LPoint.Length - 2]
                                                                    };
                                                                    // The second half runs from the cut angle to the old
                                                                    // end angle.
                                                                    LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftTemplate[x].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, pdot.Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Edp].Pt), (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp);
                                                                    p1 = new PLine()
                                                                    {
                                                                        ID = lineID++,
                                                                        OldID = _lineAftTemplate[x].OldID,
                                                                        Stp = pdot.ID,
                                                                        Edp = _lineAftTemplate[x].Edp,
                                                                        StpNext = LPoint[1],
                                                                        EdpNext = LPoint[LPoint.Length - 2]
                                                                    };
                                                                    // The end dots of the earlier arc swap the retired
                                                                    // ID for the matching half.
                                                                    PDot pdotswich = _pdots[_lineAftTemplate[x].Stp];
                                                                    if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                        pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                    pdotswich.Lines.Add(p0.ID);
                                                                    _pdots[_lineAftTemplate[x].Stp] = pdotswich;

                                                                    pdotswich = _pdots[_lineAftTemplate[x].Edp];
                                                                    if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                        pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                    pdotswich.Lines.Add(p1.ID);
                                                                    _pdots[_lineAftTemplate[x].Edp] = pdotswich;

                                                                    pdot.Lines.Add(p0.ID);
                                                                    pdot.Lines.Add(p1.ID);

                                                                    // The halves replace the original arc in the
                                                                    // template, in order.
                                                                    _lineAftTemplate.Insert(x + 1, p0);
                                                                    _lineAftTemplate.Insert(x + 2, p1);

                                                                    _lineAftTemplate.RemoveAt(x);
                                                                }
                                                                // The dot is stored with both halves, and tem takes
                                                                // its ID.
                                                                _pdots.Add(pdot.ID, pdot);
                                                                tem = pdot.ID;
                                                                break;
                                                            }
                                                        }
                                                        //如果没找到添加的新点挂了
                                                        if (tem == -1)
                                                        {
                                                            // No earlier arc piece took the point, so the
                                                            // current arc is not cut there.
                                                            continue;
                                                        }
                                                        //遍历新产生的线，切，并且改变bufflist中点的信息
                                                        for (int oldLineID = _lineAftBuff.Count - 1; oldLineID >= 0; oldLineID--)
                                                        {
                                                            //先检查swh是否找到端点
                                                            if (res[r].Equals2(_pdots[_lineAftBuff[oldLineID].Stp].Pt, arcAngle))
                                                            {
                                                                //如果已经指向新点
                                                                if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Stp))
                                                                {
                                                                    // A buffer arc starting here is pointed at tem when
                                                                    // its start dot is gone from _pdots.
                                                                    PLine p = _lineAftBuff[oldLineID];
                                                                    p.Stp = tem;
                                                                    _lineAftBuff[oldLineID] = p;
                                                                }
                                                                //如果已经重定向，那么再交换
                                                                else if (_lineAftBuff[oldLineID].Stp != tem)
                                                                {
                                                                    // The current arc's own start dot is merged into the
                                                                    // earlier arc's dot at the same spot.
                                                                    var cc = _lineAftBuff[oldLineID].Stp;
                                                                    for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                        if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                            _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                    // Every list that may still name cc is rewritten, so
                                                                    // that no piece points at a deleted dot.
                                                                    for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftBuff[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftBuff[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAft[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                        if (_lineAft[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // The merged dot is removed.
                                                                    _pdots.Remove(cc);
                                                                }
                                                                // The scan stops after the first start match.
                                                                break;
                                                            }

                                                            // A match at the end of a buffer arc is handled like
                                                            // a start match.
                                                            if (res[r].Equals2(_pdots[_lineAftBuff[oldLineID].Edp].Pt, arcAngle))
                                                            {
                                                                //如果已经指向新点
                                                                if (!_pdots.ContainsKey(_lineAftBuff[oldLineID].Edp))
                                                                {
                                                                    PLine p = _lineAftBuff[oldLineID];
                                                                    p.Edp = tem;
                                                                    _lineAftBuff[oldLineID] = p;
                                                                }
                                                                //如果已经重定向，那么再交换
                                                                else if (_lineAftBuff[oldLineID].Edp != tem)
                                                                {
                                                                    // The end dot is folded into tem.
                                                                    var cc = _lineAftBuff[oldLineID].Edp;
                                                                    for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                        if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                            _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                    for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftBuff[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftBuff[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftBuff[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftBuff[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAft[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                        if (_lineAft[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAft[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAft[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                    {
                                                                        if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Stp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                        if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                        {
                                                                            PLine p = _lineAftTemplate[nowLineID];
                                                                            p.Edp = tem;
                                                                            _lineAftTemplate[nowLineID] = p;
                                                                        }
                                                                    }
                                                                    // The folded dot is removed.
                                                                    _pdots.Remove(cc);
                                                                }
                                                                break;
                                                            }
                                                            //再检查是否被划到
                                                            if (MouseControl.CatchSLArc(_pdots[_lineAftBuff[oldLineID].Edp].Pt, _pdots[_lineAftBuff[oldLineID].Stp].Pt, (PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp,
                                                                res[r], UiMath.IsItLargeArc((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, _pdots[_lineAftBuff[oldLineID].Stp].Pt, _pdots[_lineAftBuff[oldLineID].Edp].Pt), _partsList[_lineAftBuff[oldLineID].OldID].R, arcAngle))
                                                            {
                                                                //断开并在新点连创建弧线
                                                                PDot pdot = _pdots[tem];
                                                                // A point inside a buffer arc cuts it into two arcs
                                                                // at tem. Sampling from the old start angle to the
                                                                // cut angle gives the first half's hints.
                                                                PointF[] LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftBuff[oldLineID].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, _pdots[_lineAftBuff[oldLineID].Stp].Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, pdot.Pt), (PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp);
                                                                PLine p0 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftBuff[oldLineID].OldID,
                                                                    Stp = _lineAftBuff[oldLineID].Stp,
                                                                    Edp = pdot.ID,
                                                                    StpNext = LPoint[1],
                                                                    EdpNext = LPoint[LPoint.Length - 2]
                                                                };
                                                                // The second half is sampled from the cut angle to
                                                                // the old end angle.
                                                                LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftBuff[oldLineID].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, pdot.Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp, _pdots[_lineAftBuff[oldLineID].Edp].Pt), (PointF)_partsList[_lineAftBuff[oldLineID].OldID].Ctp);
                                                                PLine p1 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftBuff[oldLineID].OldID,
                                                                    Stp = pdot.ID,
                                                                    Edp = _lineAftBuff[oldLineID].Edp,
                                                                    StpNext = LPoint[1],
                                                                    EdpNext = LPoint[LPoint.Length - 2],
                                                                };
                                                                // The buffer arc's old end dots name the halves that
                                                                // now touch them.
                                                                PDot pdotswich = _pdots[_lineAftBuff[oldLineID].Stp];
                                                                if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                    pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                                pdotswich.Lines.Add(p0.ID);
                                                                _pdots[_lineAftBuff[oldLineID].Stp] = pdotswich;

                                                                pdotswich = _pdots[_lineAftBuff[oldLineID].Edp];
                                                                if (pdotswich.Lines.Contains(_lineAftBuff[oldLineID].ID))
                                                                    pdotswich.Lines.Remove(_lineAftBuff[oldLineID].ID);
                                                                pdotswich.Lines.Add(p1.ID);
                                                                _pdots[_lineAftBuff[oldLineID].Edp] = pdotswich;

                                                                pdot.Lines.Add(p0.ID);
                                                                pdot.Lines.Add(p1.ID);

                                                                // The halves go above the scan position, so they are
                                                                // not rescanned for this point.
                                                                _lineAftBuff.Insert(oldLineID + 1, p0);
                                                                _lineAftBuff.Insert(oldLineID + 2, p1);
                                                                _lineAftBuff.RemoveAt(oldLineID);
                                                                _pdots[tem] = pdot;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                {
                                                    //再拷贝新线到lineAft中
                                                    for (int u = 0; u < _lineAftTemplate.Count; u++)
                                                        _lineAft.Insert(j + u + 1, _lineAftTemplate[u]);
                                                    // The copy-back runs only when a non-empty res came
                                                    // back, and it replaces the earlier arc with its
                                                    // halves.
                                                    _lineAft.RemoveAt(j);
                                                }
                                            }
                                        }
                                            // Leaves the inner switch for this earlier arc piece.
                                            break;
                                            #endregion
                                }
                            }
                            #endregion
                        }
                        // This break ends the arc case, and the buffer joins _lineAft after the
                        // switch.
                        break;
                    #endregion
                    #region 多线段规划
                    case Kind.polyLine:
                        {
                            #region 添加多段线转线段线
                            // A polyline becomes a chain of straight pieces. The first dot comes
                            // from the part's Stp and each later dot from Points[1], Points[2] and
                            // so on, so Points[0] itself is not read here.
                            PDot newstp = new PDot() { ID = dotID++, Pt = (PointF)_partsList[key].Stp, Lines = new List<int>() };
                            for (int i = 1; i < _partsList[key].Points.Length; i++)
                            {
                                // The next dot takes its ID before the duplicate check, so a
                                // skipped repeated point still uses up a dot ID.
                                PDot newedp = new PDot() { ID = dotID++, Pt = (PointF)_partsList[key].Points[i], Lines = new List<int>() };
                                // A point equal to the one before it would make a zero-length
                                // piece, so it is skipped and the chain continues from the same
                                // dot. For the points A, B, B, C, the pieces are A-B and B-C.
                                if (_partsList[key].Points[i - 1] == _partsList[key].Points[i])
                                {
                                    continue;
                                }
                                // Each piece joins one chain dot to the next, and its hints are
                                // simply the opposite ends.
                                PLine templine = new PLine()
                                {
                                    ID = lineID++,
                                    OldID = key,
                                    Stp = newstp.ID,
                                    Edp = newedp.ID,
                                    StpNext = newedp.Pt,
                                    EdpNext = newstp.Pt,
                                };
                                newstp.Lines.Add(templine.ID);
                                newedp.Lines.Add(templine.ID);
                                _lineAftBuff.Add(templine);
                                // A dot is stored once the chain moves past it. Inner dots end
                                // with two pieces and the two end dots with one.
                                _pdots.Add(newstp.ID, newstp);
                                newstp = newedp;
                            }
                            // The last dot is stored after the loop. With a single point, the
                            // chain is just the Stp dot with no pieces, and RemoveSingle deletes
                            // it later.
                            _pdots.Add(newstp.ID, newstp);
                            // Self crossings of the polyline are cut before it meets other parts,
                            // so a crossing of its own pieces becomes a shared dot. The arguments
                            // 2 and 0.0001 are passed through to UiMath as they stand.
                            PointF[] tpsa = UiMath.PolyLineIntersectItselfPoint(
                    _partsList[key].Points, 2, (float)0.0001);
                            if (tpsa != null)
                            {
                                for (int j = 0; j < tpsa.Length; j++)
                                {
                                    // Pieces are scanned from the end. A piece is skipped when the
                                    // point matches one of its end dots or lies off it, so only
                                    // pieces that pass through the point in their interior are
                                    // cut.
                                    for (int x = _lineAftBuff.Count - 1; x >= 0; x--)
                                    {
                                        if (tpsa[j].Equals2(_pdots[_lineAftBuff[x].Stp].Pt, arcAngle) ||
                                            tpsa[j].Equals2(_pdots[_lineAftBuff[x].Edp].Pt, arcAngle)
                                            || !MouseControl.CatchLine(_pdots[_lineAftBuff[x].Stp].Pt, _pdots[_lineAftBuff[x].Edp].Pt, tpsa[j], arcAngle))
                                            continue;
                                        // i looks for another piece of this polyline that already
                                        // ends at the point, normally a half made when an earlier
                                        // crossing piece was cut; with no break, the last match
                                        // wins. For points (0,0),(10,10),(10,0),(0,10) with
                                        // crossing (5,5), piece (10,0)-(0,10) is cut first at a
                                        // new dot D. Then (0,0)-(10,10) finds D and is cut there,
                                        // leaving D with four pieces.
                                        int i = -1;
                                        //寻找目标线段中的swh
                                        for (int t = 0; t < _lineAftBuff.Count; t++)
                                        {
                                            // The piece being cut is left out of the search, since
                                            // the point lies inside it and not at its ends.
                                            if (t == x) continue;
                                            //如果撞上了端点
                                            if (tpsa[j].Equals2(_pdots[_lineAftBuff[t].Stp].Pt, arcAngle))
                                                i = _lineAftBuff[t].Stp;
                                            else if (tpsa[j].Equals2(_pdots[_lineAftBuff[t].Edp].Pt, arcAngle))
                                                i = _lineAftBuff[t].Edp;
                                        }
                                        // pdot is either a reused end dot or a fresh one, and the
                                        // split below is the same in both cases.
                                        PDot pdot;
                                        //如果没找到重新创建一个点
                                        if (i == -1)
                                            pdot = new PDot() { ID = dotID++, Pt = tpsa[j], Lines = new List<int>() };
                                        else
                                            pdot = _pdots[i];
                                        // Both halves are straight: p0 runs from the old start to
                                        // the dot, and p1 from the dot to the old end.
                                        PLine p0, p1;
                                        //假设是线
                                        #region 线段计算
                                        p0 = new PLine()
                                        {
                                            ID = lineID++,
                                            OldID = _lineAftBuff[x].OldID,
                                            Stp = _lineAftBuff[x].Stp,
                                            Edp = pdot.ID,
                                            StpNext = pdot.Pt,
                                            EdpNext = _pdots[_lineAftBuff[x].Stp].Pt,
                                        };
                                        p1 = new PLine()
                                        {
                                            ID = lineID++,
                                            OldID = _lineAftBuff[x].OldID,
                                            Stp = pdot.ID,
                                            Edp = _lineAftBuff[x].Edp,
                                            StpNext = _pdots[_lineAftBuff[x].Edp].Pt,
                                            EdpNext = pdot.Pt,
                                        };
                                        #endregion

                                        // The old end dots swap the retired piece ID for the half
                                        // that now touches them.
                                        PDot pdotswich = _pdots[_lineAftBuff[x].Stp];
                                        if (pdotswich.Lines.Contains(_lineAftBuff[x].ID))
                                            pdotswich.Lines.Remove(_lineAftBuff[x].ID);
                                        pdotswich.Lines.Add(p0.ID);
                                        _pdots[_lineAftBuff[x].Stp] = pdotswich;

                                        pdotswich = _pdots[_lineAftBuff[x].Edp];
                                        if (pdotswich.Lines.Contains(_lineAftBuff[x].ID))
                                            pdotswich.Lines.Remove(_lineAftBuff[x].ID);
                                        pdotswich.Lines.Add(p1.ID);
                                        _pdots[_lineAftBuff[x].Edp] = pdotswich;

                                        // The crossing dot gains both halves. A reused dot already
                                        // has the halves of the other crossing piece, so it ends
                                        // with four.
                                        pdot.Lines.Add(p0.ID);
                                        pdot.Lines.Add(p1.ID);


                                        // The halves replace the cut piece at its index. Because x
                                        // only falls, the scan does not revisit them.
                                        _lineAftBuff.Insert(x + 1, p0);
                                        _lineAftBuff.Insert(x + 2, p1);
                                        _lineAftBuff.RemoveAt(x);

                                        // A reused dot is written back, and a new dot is added
                                        // only now that it has its two pieces.
                                        if (i == -1)
                                            _pdots.Add(pdot.ID, pdot);
                                        else
                                            _pdots[i] = pdot;
                                    }
                                }
                            }
                            #endregion

                            #region 将生成然的线切割至图形线集合
                            // The finished chain is then cut against each earlier piece, much as a
                            // single line is. Here each earlier piece gets all its meeting points
                            // with the whole polyline at once.
                            for (int j = _lineAft.Count - 1; j >= 0; j--)
                            {
                                _lineAftTemplate.Clear();
                                _lineAftTemplate.Add(_lineAft[j]);
                                switch (_partsList[_lineAft[j].OldID].PartsKind)
                                {
                                    case Kind.line:
                                    case Kind.polyLine:
                                        {
                                            // LineIntersectPolyLinePoint gives the points where
                                            // the earlier straight piece meets the polyline, with
                                            // tolerance 0.0001. Null means there are none, and the
                                            // break leaves the piece as it was, without the
                                            // copy-back.
                                            PointF[] res = UiMath.LineIntersectPolyLinePoint(
                                                _pdots[_lineAft[j].Stp].Pt,
                                                _pdots[_lineAft[j].Edp].Pt,
                                                _partsList[key].Points, (float)0.0001);
                                            if (res == null)
                                            {
                                                break;
                                            }
                                            {
                                                // Unlike the line and arc cases, no on-both-shapes
                                                // filter is applied here; each returned point goes
                                                // straight to the template search.
                                                for (int r = 0; r < res.Length; r++)
                                                {
                                                    // tem is the dot on the earlier piece where this
                                                    // point sits, or -1 when it lies on none of the
                                                    // template pieces.
                                                    int tem = -1;
                                                    //寻找目标线段中的swh
                                                    for (int x = _lineAftTemplate.Count - 1; x >= 0; x--)
                                                    {
                                                        // A point at an end of a template piece reuses that
                                                        // end dot.
                                                        if (res[r].Equals2(_pdots[_lineAftTemplate[x].Stp].Pt, arcAngle))
                                                        {
                                                            tem = _lineAftTemplate[x].Stp;
                                                            break;
                                                        }
                                                        if (res[r].Equals2(_pdots[_lineAftTemplate[x].Edp].Pt, arcAngle))
                                                        {
                                                            tem = _lineAftTemplate[x].Edp;
                                                            break;
                                                        }
                                                        //如果找到那条线了
                                                        if (MouseControl.CatchLine(_pdots[_lineAftTemplate[x].Stp].Pt, _pdots[_lineAftTemplate[x].Edp].Pt, res[r], arcAngle))
                                                        {
                                                            //这是切割线
                                                            PDot pdot = new PDot() { ID = dotID++, Pt = res[r], Lines = new List<int>() };
                                                            //切割线假设线段的ack
                                                            PLine p0, p1;
                                                            //先假设是线段
                                                            #region 线段计算
                                                            p0 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftTemplate[x].OldID,
                                                                Stp = _lineAftTemplate[x].Stp,
                                                                Edp = pdot.ID,
                                                                StpNext = pdot.Pt,
                                                                EdpNext = _pdots[_lineAftTemplate[x].Stp].Pt,
                                                            };
                                                            // The two straight halves are built in the same way
                                                            // as for a single line.
                                                            p1 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftTemplate[x].OldID,
                                                                Stp = pdot.ID,
                                                                Edp = _lineAftTemplate[x].Edp,
                                                                StpNext = _pdots[_lineAftTemplate[x].Edp].Pt,
                                                                EdpNext = pdot.Pt,
                                                            };
                                                            #endregion
                                                            // The end dots of the earlier piece swap the retired
                                                            // ID for the matching half.
                                                            PDot pdotswich = _pdots[_lineAftTemplate[x].Stp];
                                                            if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                            pdotswich.Lines.Add(p0.ID);
                                                            _pdots[_lineAftTemplate[x].Stp] = pdotswich;

                                                            pdotswich = _pdots[_lineAftTemplate[x].Edp];
                                                            if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                            pdotswich.Lines.Add(p1.ID);
                                                            _pdots[_lineAftTemplate[x].Edp] = pdotswich;

                                                            pdot.Lines.Add(p0.ID);
                                                            pdot.Lines.Add(p1.ID);

                                                            // The halves keep the original's place and order in
                                                            // the template.
                                                            _lineAftTemplate.Insert(x + 1, p0);
                                                            _lineAftTemplate.Insert(x + 2, p1);
                                                            _lineAftTemplate.RemoveAt(x);
                                                            // The dot is stored with both halves, and tem takes
                                                            // its ID.
                                                            _pdots.Add(pdot.ID, pdot);
                                                            tem = pdot.ID;
                                                            break;
                                                        }

                                                    }
                                                    //如果没找到添加的新点挂了
                                                    if (tem == -1)
                                                    {
                                                        // A point that lies on no template piece is not
                                                        // applied to the polyline either.
                                                        continue;
                                                    }
                                                    //遍历新产生的线，切，并且改变bufflist中点的信息
                                                    for (int g1 = _lineAftBuff.Count - 1; g1 >= 0; g1--)
                                                    {
                                                        //先检查swh是否找到端点
                                                        if (res[r].Equals2(_pdots[_lineAftBuff[g1].Stp].Pt, arcAngle))
                                                        {
                                                            // Unlike the line and arc cases, this scan does not
                                                            // stop at the first match: the else-if chain handles
                                                            // every buffer piece, because a point can sit at a
                                                            // joint of two polyline pieces or on several of
                                                            // them. A start match that names a different dot
                                                            // merges that dot into tem.
                                                            if (_lineAftBuff[g1].Stp != tem)
                                                            {
                                                                // cc, the polyline's own dot at the spot, gives its
                                                                // piece IDs to tem.
                                                                var cc = _lineAftBuff[g1].Stp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                // After this rewrite, other buffer pieces that
                                                                // shared cc already show tem, so they are not merged
                                                                // a second time further down the scan.
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // cc is removed once nothing names it.
                                                                _pdots.Remove(cc);
                                                            }
                                                        }
                                                        else if (res[r].Equals2(_pdots[_lineAftBuff[g1].Edp].Pt, arcAngle))
                                                        {
                                                            //如果已经指向新点
                                                            if (!_pdots.ContainsKey(_lineAftBuff[g1].Edp))
                                                            {
                                                                // A polyline piece ending here is pointed at tem
                                                                // when its own end dot is gone from _pdots.
                                                                PLine p = _lineAftBuff[g1];
                                                                p.Edp = tem;
                                                                _lineAftBuff[g1] = p;
                                                            }
                                                            //如果已经重定向，那么再交换
                                                            else if (_lineAftBuff[g1].Edp != tem)
                                                            {
                                                                // Otherwise, the end dot is folded into tem by the
                                                                // same merge.
                                                                var cc = _lineAftBuff[g1].Edp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // The folded dot is removed.
                                                                _pdots.Remove(cc);
                                                            }
                                                        }
                                                        //再检查是否被划到
                                                        else if (MouseControl.CatchLine(_pdots[_lineAftBuff[g1].Stp].Pt, _pdots[_lineAftBuff[g1].Edp].Pt, res[r], arcAngle))
                                                        {
                                                            //断开并在新点连创建line 
                                                            PDot pdot = _pdots[tem];
                                                            // A point inside a polyline piece cuts it straight
                                                            // at tem, and the scan goes on to lower indexes.
                                                            PLine p0 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftBuff[g1].OldID,
                                                                Stp = _lineAftBuff[g1].Stp,
                                                                Edp = pdot.ID,
                                                                StpNext = pdot.Pt,
                                                                EdpNext = _pdots[_lineAftBuff[g1].Stp].Pt,
                                                            };
                                                            PLine p1 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftBuff[g1].OldID,
                                                                Stp = pdot.ID,
                                                                Edp = _lineAftBuff[g1].Edp,
                                                                StpNext = _pdots[_lineAftBuff[g1].Edp].Pt,
                                                                EdpNext = pdot.Pt,
                                                            };
                                                            // The old end dots of the polyline piece name their
                                                            // halves.
                                                            PDot pdotswich = _pdots[_lineAftBuff[g1].Stp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[g1].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[g1].ID);
                                                            pdotswich.Lines.Add(p0.ID);
                                                            _pdots[_lineAftBuff[g1].Stp] = pdotswich;

                                                            pdotswich = _pdots[_lineAftBuff[g1].Edp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[g1].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[g1].ID);
                                                            pdotswich.Lines.Add(p1.ID);
                                                            _pdots[_lineAftBuff[g1].Edp] = pdotswich;

                                                            pdot.Lines.Add(p0.ID);
                                                            pdot.Lines.Add(p1.ID);

                                                            // The halves go in above the scan position, so the
                                                            // continuing downward scan does not retest them.
                                                            _lineAftBuff.Insert(g1 + 1, p0);
                                                            _lineAftBuff.Insert(g1 + 2, p1);
                                                            _lineAftBuff.RemoveAt(g1);
                                                            // tem is stored back with the added pieces.
                                                            _pdots[tem] = pdot;
                                                        }
                                                    }
                                                }
                                                //再拷贝新线到lineAft中
                                                for (int u = 0; u < _lineAftTemplate.Count; u++)
                                                    _lineAft.Insert(j + u + 1, _lineAftTemplate[u]);
                                                // Copy-back happens for every non-null res, even
                                                // when no point was applied.
                                                _lineAft.RemoveAt(j);
                                            }
                                            // Leaves the inner switch for this earlier straight
                                            // piece.
                                            break;
                                        }
                                    case Kind.arc:
                                        {
                                            #region 求弧线交点
                                            // For an earlier arc piece, ArcIntersectPolyLinePoint
                                            // gives the points where that arc meets the polyline,
                                            // with tolerance 0.0001. Null again leaves the piece
                                            // as it was.
                                            PointF[] res = UiMath.ArcIntersectPolyLinePoint(
                                                _pdots[_lineAft[j].Stp].Pt,
                                                _pdots[_lineAft[j].Edp].Pt,
                                                (PointF)_partsList[_lineAft[j].OldID].Ctp, _partsList[_lineAft[j].OldID].R,
                                                _partsList[key].Points, (float)0.0001);
                                            if (res == null)
                                            {
                                                break;
                                            }
                                            {
                                                // As with straight pieces, each returned point goes
                                                // directly to the template search.
                                                for (int r = 0; r < res.Length; r++)
                                                {
                                                    // tem is the dot on the earlier arc for this point,
                                                    // or -1.
                                                    int tem = -1;
                                                    //寻找目标弧线中的点
                                                    for (int x = _lineAftTemplate.Count - 1; x >= 0; x--)
                                                    {
                                                        // A point at an arc piece's end reuses that end dot.
                                                        if (res[r].Equals2(_pdots[_lineAftTemplate[x].Stp].Pt, arcAngle))
                                                        {
                                                            tem = _lineAftTemplate[x].Stp;
                                                            break;
                                                        }
                                                        if (res[r].Equals2(_pdots[_lineAftTemplate[x].Edp].Pt, arcAngle))
                                                        {
                                                            tem = _lineAftTemplate[x].Edp;
                                                            break;
                                                        }
                                                        //如果找到那段线了
                                                        if (MouseControl.CatchSLArc(_pdots[_lineAftTemplate[x].Edp].Pt, _pdots[_lineAftTemplate[x].Stp].Pt, (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp,
                                                            res[r], UiMath.IsItLargeArc((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Stp].Pt, _pdots[_lineAftTemplate[x].Edp].Pt), _partsList[_lineAftTemplate[x].OldID].R, arcAngle))
                                                        {
                                                            //这是切割点
                                                            PDot pdot = new PDot() { ID = dotID++, Pt = res[r], Lines = new List<int>() };
                                                            {
                                                                //弧线计算
                                                                PointF[] LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftTemplate[x].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Stp].Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, pdot.Pt), (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp);
                                                                //切割弧线子段
                                                                PLine p0, p1;
                                                                // The earlier arc is split at the point into two
                                                                // arcs. This first half gets its hints from samples
                                                                // between the old start angle and the cut angle.
                                                                p0 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftTemplate[x].OldID,
                                                                    Stp = _lineAftTemplate[x].Stp,
                                                                    Edp = pdot.ID,
                                                                    StpNext = LPoint[1],
                                                                    EdpNext = LPoint[LPoint.Length - 2]
                                                                };
                                                                //弧线子段计算
                                                                LPoint = SLDrawExp.GetPolyFromArc((double)drawAccuracy, (double)_partsList[_lineAftTemplate[x].OldID].R, (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, pdot.Pt), (double)UiMath.PointAngle((PointF)_partsList[_lineAftTemplate[x].OldID].Ctp, _pdots[_lineAftTemplate[x].Edp].Pt), (PointF)_partsList[_lineAftTemplate[x].OldID].Ctp);
                                                                // The second half gets its hints from samples
                                                                // between the cut angle and the old end angle.
                                                                p1 = new PLine()
                                                                {
                                                                    ID = lineID++,
                                                                    OldID = _lineAftTemplate[x].OldID,
                                                                    Stp = pdot.ID,
                                                                    Edp = _lineAftTemplate[x].Edp,
                                                                    StpNext = LPoint[1],
                                                                    EdpNext = LPoint[LPoint.Length - 2]
                                                                };
                                                                // The end dots of the arc swap the retired ID for
                                                                // the matching half.
                                                                PDot pdotswich = _pdots[_lineAftTemplate[x].Stp];
                                                                if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                    pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                pdotswich.Lines.Add(p0.ID);
                                                                _pdots[_lineAftTemplate[x].Stp] = pdotswich;

                                                                pdotswich = _pdots[_lineAftTemplate[x].Edp];
                                                                if (pdotswich.Lines.Contains(_lineAftTemplate[x].ID))
                                                                    pdotswich.Lines.Remove(_lineAftTemplate[x].ID);
                                                                pdotswich.Lines.Add(p1.ID);
                                                                _pdots[_lineAftTemplate[x].Edp] = pdotswich;

                                                                pdot.Lines.Add(p0.ID);
                                                                pdot.Lines.Add(p1.ID);

                                                                // The halves replace the arc in the template, in
                                                                // order along it.
                                                                _lineAftTemplate.Insert(x + 1, p0);
                                                                _lineAftTemplate.Insert(x + 2, p1);

                                                                _lineAftTemplate.RemoveAt(x);
                                                            }
                                                            // The dot is stored with both halves, and tem takes
                                                            // its ID.
                                                            _pdots.Add(pdot.ID, pdot);
                                                            tem = pdot.ID;
                                                            break;
                                                        }
                                                    }
                                                    //如果没找到swh
                                                    if (tem == -1)
                                                    {
                                                        // A point that is not on the earlier arc leaves the
                                                        // polyline uncut there.
                                                        continue;
                                                    }
                                                    //遍历新产生的线，切，并且改变bufflist中点的信息
                                                    for (int g1 = _lineAftBuff.Count - 1; g1 >= 0; g1--)
                                                    {
                                                        //先检查swh是否找到端点
                                                        if (res[r].Equals2(_pdots[_lineAftBuff[g1].Stp].Pt, arcAngle))
                                                        {
                                                            //如果已经指向新点
                                                            if (!_pdots.ContainsKey(_lineAftBuff[g1].Stp))
                                                            {
                                                                // A polyline piece starting here is pointed at tem
                                                                // when its start dot is gone from _pdots.
                                                                PLine p = _lineAftBuff[g1];
                                                                p.Stp = tem;
                                                                _lineAftBuff[g1] = p;
                                                            }
                                                            //如果已经重定向，那么再交换
                                                            else if (_lineAftBuff[g1].Stp != tem)
                                                            {
                                                                // Otherwise, the polyline's start dot at this spot
                                                                // is merged into tem.
                                                                var cc = _lineAftBuff[g1].Stp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                // Every list that may name cc is rewritten to tem.
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // The merged dot is removed.
                                                                _pdots.Remove(cc);
                                                            }
                                                        }
                                                        else if (res[r].Equals2(_pdots[_lineAftBuff[g1].Edp].Pt, arcAngle))
                                                        {
                                                            //如果已经指向新点
                                                            if (!_pdots.ContainsKey(_lineAftBuff[g1].Edp))
                                                            {
                                                                // A polyline piece ending here is pointed at tem
                                                                // when its end dot is gone from _pdots.
                                                                PLine p = _lineAftBuff[g1];
                                                                p.Edp = tem;
                                                                _lineAftBuff[g1] = p;
                                                            }
                                                            //如果已经重定向，那么再交换
                                                            else if (_lineAftBuff[g1].Edp != tem)
                                                            {
                                                                // Otherwise, the end dot is merged into tem.
                                                                var cc = _lineAftBuff[g1].Edp;
                                                                for (int dotID1 = 0; dotID1 < _pdots[cc].Lines.Count; dotID1++)
                                                                    if (!_pdots[tem].Lines.Contains(_pdots[cc].Lines[dotID1]))
                                                                        _pdots[tem].Lines.Add(_pdots[cc].Lines[dotID1]);
                                                                for (int nowLineID = 0; nowLineID < _lineAftBuff.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftBuff[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftBuff[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftBuff[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftBuff[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAft.Count; nowLineID++)
                                                                {
                                                                    if (_lineAft[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                    if (_lineAft[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAft[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAft[nowLineID] = p;
                                                                    }
                                                                }
                                                                for (int nowLineID = 0; nowLineID < _lineAftTemplate.Count; nowLineID++)
                                                                {
                                                                    if (_lineAftTemplate[nowLineID].Stp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Stp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                    if (_lineAftTemplate[nowLineID].Edp == cc)
                                                                    {
                                                                        PLine p = _lineAftTemplate[nowLineID];
                                                                        p.Edp = tem;
                                                                        _lineAftTemplate[nowLineID] = p;
                                                                    }
                                                                }
                                                                // The merged end dot is removed.
                                                                _pdots.Remove(cc);
                                                            }
                                                        }
                                                        //再检查是否被划到
                                                        else if (MouseControl.CatchLine(_pdots[_lineAftBuff[g1].Stp].Pt, _pdots[_lineAftBuff[g1].Edp].Pt, res[r], arcAngle))
                                                        {
                                                            //断开并在新点连创建line 
                                                            PDot pdot = _pdots[tem];
                                                            // A point inside a polyline piece cuts it straight
                                                            // at the arc's dot, and the scan continues.
                                                            PLine p0 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftBuff[g1].OldID,
                                                                Stp = _lineAftBuff[g1].Stp,
                                                                Edp = pdot.ID,
                                                                StpNext = pdot.Pt,
                                                                EdpNext = _pdots[_lineAftBuff[g1].Stp].Pt,
                                                            };
                                                            PLine p1 = new PLine()
                                                            {
                                                                ID = lineID++,
                                                                OldID = _lineAftBuff[g1].OldID,
                                                                Stp = pdot.ID,
                                                                Edp = _lineAftBuff[g1].Edp,
                                                                StpNext = _pdots[_lineAftBuff[g1].Edp].Pt,
                                                                EdpNext = pdot.Pt,
                                                            };
                                                            // The old end dots of the polyline piece name the
                                                            // halves that now touch them.
                                                            PDot pdotswich = _pdots[_lineAftBuff[g1].Stp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[g1].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[g1].ID);
                                                            pdotswich.Lines.Add(p0.ID);
                                                            _pdots[_lineAftBuff[g1].Stp] = pdotswich;

                                                            pdotswich = _pdots[_lineAftBuff[g1].Edp];
                                                            if (pdotswich.Lines.Contains(_lineAftBuff[g1].ID))
                                                                pdotswich.Lines.Remove(_lineAftBuff[g1].ID);
                                                            pdotswich.Lines.Add(p1.ID);
                                                            _pdots[_lineAftBuff[g1].Edp] = pdotswich;

                                                            pdot.Lines.Add(p0.ID);
                                                            pdot.Lines.Add(p1.ID);

                                                            // The halves are placed above the scan position and
                                                            // are not retested.
                                                            _lineAftBuff.Insert(g1 + 1, p0);
                                                            _lineAftBuff.Insert(g1 + 2, p1);
                                                            _lineAftBuff.RemoveAt(g1);
                                                            _pdots[tem] = pdot;
                                                        }
                                                    }
                                                }
                                                {
                                                    //再拷贝新线到lineAft中
                                                    for (int u = 0; u < _lineAftTemplate.Count; u++)
                                                        _lineAft.Insert(j + u + 1, _lineAftTemplate[u]);
                                                    // The template with the arc halves replaces the
                                                    // earlier arc in _lineAft.
                                                    _lineAft.RemoveAt(j);
                                                }
                                            }
                                            // Leaves the inner switch for this earlier arc piece.
                                            break;
                                            #endregion
                                        }
                                }
                            }
                            #endregion
                        }
                        // This break ends the polyline case.
                        break;
                        #endregion
                }
                // The current part's pieces join _lineAft only after all cutting is done, so each
                // later part is tested against them.
                for (int j = 0; j < _lineAftBuff.Count; j++)
                    _lineAft.Add(_lineAftBuff[j]);
            }
            // Every kept piece is indexed by its ID. The IDs are unique because lineID only grows,
            // so Add cannot meet a duplicate key.
            for (int i = 0; i < _lineAft.Count; i++)
                _plines.Add(_lineAft[i].ID, _lineAft[i]);
            // _pdotsSave gets a new dictionary holding the dot entries as they stand after
            // cutting, before RemoveSingle deletes entries from _pdots.
            _pdotsSave = new Dictionary<int, PDot>(_pdots);

        }
        /// <summary>
        /// 除去单线，一条线只有两点
        /// </summary>
        private void RemoveSingle()
        {
            // Removes dots that cannot lie on a closed boundary and strips their pieces from every
            // dot, then calls itself until a pass removes nothing. A dot goes when it has fewer
            // than two pieces, unless its single piece is a full-circle arc. It also goes when all
            // its pieces duplicate one edge: same kind, same two dots in either order, and for
            // arcs the same large-arc flag. Only Lines lists and _pdots change; _plines keeps
            // every piece.
            List<int> ramovelist = new List<int>();
            // Candidates are gathered first and removed afterwards, since removing entries from
            // _pdots while enumerating it would throw.
            foreach (var pt in _pdots)
            {
                // A dot with zero pieces is isolated, and a dot with one piece is a dead end where
                // the walk would have to turn back.
                if (pt.Value.Lines.Count < 2)
                {
                    // A full circle is one arc whose Stp and Edp are the same dot. That dot lists
                    // it once, yet the piece is closed, so the dot stays.
                    if (pt.Value.Lines.Count > 0&&_partsList[_plines[pt.Value.Lines[0]].OldID].PartsKind==Kind.arc&&_plines[pt.Value.Lines[0]].Stp==_plines[pt.Value.Lines[0]].Edp) continue;
                    ramovelist.Add(pt.Key);
                    continue;
                }
                // method is true when each pair of the dot's pieces describes the same edge. For
                // example, a dot whose two pieces both join dots 3 and 7 counts as a dead end,
                // because leaving on one copy can only return on the other.
                Func<bool> method=(() =>
                {
                    for (int i = 0; i < pt.Value.Lines.Count; i++)
                    {
                        for (int w = i + 1; w < pt.Value.Lines.Count; w++)
                        {
                            // Pieces from parts of different kinds never count as the same edge.
                            if (_partsList[_plines[pt.Value.Lines[i]].OldID].PartsKind !=
                                _partsList[_plines[pt.Value.Lines[w]].OldID].PartsKind)
                                return false;
                            // The two pieces must join the same pair of dots, in either direction.
                            if (!((_plines[pt.Value.Lines[i]].Stp == _plines[pt.Value.Lines[w]].Stp &&
                               _plines[pt.Value.Lines[i]].Edp == _plines[pt.Value.Lines[w]].Edp)||
                               (_plines[pt.Value.Lines[i]].Stp == _plines[pt.Value.Lines[w]].Edp &&
                               _plines[pt.Value.Lines[i]].Edp == _plines[pt.Value.Lines[w]].Stp)))
                                return false;
                            // Two arcs between the same dots can still bend different ways. A
                            // mismatch in IsItLargeArc keeps them distinct, so the dot stays.
                            if (_partsList[_plines[pt.Value.Lines[i]].OldID].PartsKind == Kind.arc &&
                                UiMath.IsItLargeArc((PointF)_partsList[_plines[pt.Value.Lines[i]].OldID].Ctp, _pdots[_plines[pt.Value.Lines[i]].Stp].Pt, _pdots[_plines[pt.Value.Lines[i]].Edp].Pt) !=
                                UiMath.IsItLargeArc((PointF)_partsList[_plines[pt.Value.Lines[w]].OldID].Ctp, _pdots[_plines[pt.Value.Lines[w]].Stp].Pt, _pdots[_plines[pt.Value.Lines[w]].Edp].Pt))
                                return false;
                            // The same full-circle arc listed twice at a dot is not treated as a
                            // duplicated edge.
                            if (pt.Value.Lines[i] == pt.Value.Lines[w] &&
                                _partsList[_plines[pt.Value.Lines[i]].OldID].PartsKind == Kind.arc &&
                                _plines[pt.Value.Lines[i]].Stp == _plines[pt.Value.Lines[i]].Edp)
                                return false;
                        }
                    }
                    // Every pair matched, so the dot's pieces are all one edge and the dot is
                    // marked for removal.
                    return true;

                });
                if (method())
                    ramovelist.Add(pt.Key);
            }
            // A pass that marks nothing ends the recursion.
            if (ramovelist.Count < 1) return;
            int now = -1;
            for (int i = 0; i < ramovelist.Count; i++)
            {
                now = -1;
                // The loop has no step. Each pass removes the piece ID from every dot's list, this
                // dot's own list included, so the list shrinks until it is empty. List.Remove
                // drops one occurrence per dot per pass, so a repeated ID is cleared over several
                // passes.
                for (int j = 0; j < _pdots[ramovelist[i]].Lines.Count; )
                {
                    now = _pdots[ramovelist[i]].Lines[j];
                    foreach (var pt0 in _pdots)
                        if (pt0.Value.Lines.Contains(now))
                            pt0.Value.Lines.Remove(now);

                }
                // The dot is deleted only once none of its pieces are listed at any dot.
                _pdots.Remove(ramovelist[i]);
            }
            // Removing dots can leave their neighbours with a single piece, so the pass repeats.
            // With a tail A-B-C hanging off a loop at C, the first pass removes A; B then has one
            // piece and goes in the second pass; the third pass finds nothing more and returns.
            RemoveSingle();
        }
        /// <summary>
        /// 从最右上测量点找，并且看是否是不与线段相交的（用于找图面的）
        /// </summary>
        /// <param name="nowPt"></param>
        /// <param name="p0"></param>
        private void GetLinesOutside(int nowPt, PointF p0, Action<int> addLine = null, Action<int> delLine = null)
        {
            // Walks the boundary one dot per call. It adds the current dot's point to _res, picks
            // the next piece by angle and calls itself at that piece's other end until it reaches
            // _stPt again. p0 is the reference: to the right of the start dot on the first call,
            // then the far end's direction hint, which points back along the piece just followed.
            _res.Add(_pdots[nowPt].Pt);
            // _minangle holds the angle of the piece being examined and _minangle1 the smallest
            // one accepted so far. Starting both at 360 lets any smaller angle win.
            float _minangle = 360;
            float _minangle1 = 360;
            // Angles at or below 0.00001 are rejected, so the piece pointing straight back at p0,
            // normally the one just arrived on, is not chosen again.
            float arcAngle = (float)0.00001;
            int candidateline = -1;
            for (int i = 0; i < _pdots[nowPt].Lines.Count; i++)
            {
                // Each piece touching the current dot is a candidate for the next step.
                var tempkey = _plines[_pdots[nowPt].Lines[i]];
                // The angle is measured at the current dot between p0 and the hint of the piece's
                // end that sits here: StpNext if the piece starts at this dot, EdpNext if it ends
                // here.
                if (tempkey.Stp == nowPt)
                    _minangle = (float)UiMath.ArcAngle(_pdots[nowPt].Pt, p0, tempkey.StpNext, false);
                else if (tempkey.Edp == nowPt)
                    _minangle = (float)UiMath.ArcAngle(_pdots[nowPt].Pt, p0, tempkey.EdpNext, false);
                // Only a strictly smaller angle replaces the choice, so of two pieces at the same
                // angle the one listed first in Lines is kept.
                if (_minangle > arcAngle && _minangle < _minangle1)//因为是求最小角
                {
                    _minangle1 = _minangle;
                    candidateline = _pdots[nowPt].Lines[i];
                }
                // An angle of exactly 0 on a full-circle arc (large arc, Stp equal to Edp) selects
                // that arc regardless of the smallest-angle choice, since its hint can coincide
                // with p0.
                if (_minangle == 0) if (_partsList[tempkey.OldID].PartsKind == Kind.arc && _partsList[tempkey.OldID].IsLagArc && tempkey.Stp == tempkey.Edp)
                    {
                        candidateline = (_pdots[nowPt].Lines[i]);
                    }
            }
            // The counter limits the walk. The 501st call still adds its point before returning,
            // so _res holds at most 501 points.
            _getLinesOutsideCount++;
            if (_getLinesOutsideCount > 500) return;
            // No acceptable piece means a dead end, and the walk stops with the points gathered so
            // far.
            if (candidateline == -1)
                return;
            // addLine sees every chosen piece, and delLine only a piece chosen a second time.
            // PickFace passes neither, so there only _linesGot records the visits.
            if (addLine != null)
                addLine(candidateline);
            if (!_linesGot.Contains(candidateline))
                _linesGot.Add(candidateline);
            else if (delLine != null)
                delLine(candidateline);
            // The walk leaves through the other end of the chosen piece. Reaching _stPt closes the
            // boundary, and the start point is not added a second time.
            if (_plines[candidateline].Stp == nowPt)
            {
                if (_plines[candidateline].Edp == _stPt)
                    return;
                // The next reference is EdpNext, which points from the far end back along this
                // piece, so the piece just followed measures near zero and is skipped at the next
                // dot.
                GetLinesOutside(_plines[candidateline].Edp, _plines[candidateline].EdpNext, addLine, delLine);
            }
            else
            {
                // For a piece entered at its end, the start dot is the far side, and the check for
                // _stPt applies there.
                if (_plines[candidateline].Stp == _stPt)
                    return;
                // StpNext points from the start back along the piece and serves as the next
                // reference.
                GetLinesOutside(_plines[candidateline].Stp, _plines[candidateline].StpNext, addLine, delLine);
            }
        }
        /// <summary>
        /// 寻找图形最右上点做为起点
        /// </summary>
        /// <returns></returns>
        private int GetTopRightID()
        {
            // With no dots there is no start, and -1 makes PickFace return an empty array.
            if (_pdots.Count < 1) return -1;
            // The search starts from the first entry. Example: dots at (5,1), (5,0) and (3,9) give
            // the one at (5,0).
            int spt = _pdots.First().Key;
            foreach (KeyValuePair<int, PDot> pt in _pdots)
            {
                //寻找线最右上线，
                //最右上点的定义：X最大值的点，如果存在多个X最大值，则取Y最小的一个。
                if (pt.Value.Pt.X > _pdots[spt].Pt.X) spt = pt.Key;
                else if (pt.Value.Pt.X == _pdots[spt].Pt.X)
                {
                    // When two dots share both X and Y, the one met first stays.
                    if (pt.Value.Pt.Y < _pdots[spt].Pt.Y) spt = pt.Key;
                }
            }
            return spt;
        }
        #endregion
        #region 向外接口
        /// <summary>
        /// 向外接口，返回一个假设的图面序列，要考虑到性能
        /// </summary>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public PointF[] PickFace(string strLine)
        {
            // Returns the boundary points in walk order, starting at the right-most dot and
            // stopping before it would be reached again. It returns an empty array when no dots
            // remain after pruning or when any step throws, for example on a number that does not
            // parse.
            try
            {
                // All collections are cleared before each pick. They are then filled by
                // ReadStr and BefroePick.
                _res.Clear();
                _partsList.Clear();
                _plines.Clear();
                _pdots.Clear();
                _linesGot.Clear();
                // Parsing fills _partsList, whose keys become the OldID of every piece made from
                // each part.
                ReadStr(strLine);
                // Cutting must finish before pruning, because only the cut graph shows which dots
                // are dead ends.
                BefroePick();
                // Pruning runs before the start is chosen, so a dangling tip cannot become the
                // start dot.
                RemoveSingle();
                // The start dot is also the stop condition inside GetLinesOutside, so it is stored
                // in a field.
                _stPt = GetTopRightID();
                if (_stPt == -1) return new PointF[0];
                PointF p0;
                // The first reference point lies 10 units to the right of the start dot. No dot
                // has a larger X, and the first turn is measured from this direction.
                p0 = new PointF(_pdots[_stPt].Pt.X + 10, _pdots[_stPt].Pt.Y);
                // The counter is reset here and not inside GetLinesOutside, because that method
                // calls itself.
                _getLinesOutsideCount = 0;
                GetLinesOutside(_stPt, p0);
                // _res is copied out as an array, so later runs that clear _res do not change the
                // returned points.
                return _res.ToArray();
            }
            catch
            {
                // Any exception, such as a bad number, a missing dictionary key or a duplicate
                // key, gives an empty array instead of the partial points in _res.
                return new PointF[0];
            }

        }

        /// <summary>
        /// 解析成PartsList,语法如下：
        /// "Line:34.06,25.297,9.531,31.156;
        ///  Line:9.531,31.156,27.625,49.219;
        ///  PolyLine:27.625,43.141,27.625,43.453,31.625,43.141"
        /// </summary>
        /// <param name="strLine"></param>
        private void ReadStr(string strLine)
        {
            // i counts the statements that contain a colon, and that count becomes the part's key.
            // Text without a colon leaves no gap, but a statement with an unknown kind word still
            // uses up a key.
            int i = 0;
            List<SpecialPoint> specialPoints = new List<SpecialPoint>();
            // The whole text is lowercased first, so kind words match in any case: 'PolyLine' and
            // 'POLYLINE' both become 'polyline'.
            var strArr = strLine.ToLower().Split(new char[] { ';' });
            foreach (var str in strArr)
            {
                // Only strPara[0] and strPara[1] are read, so any text after a second colon is
                // ignored.
                var strPara = str.Split(new char[] { ':' });
                //以下判断是为了确定当前处理的句子是否有效
                if (strPara.Length < 2)
                    continue;
                // The point list is reused for each statement and cleared first. ToArray below
                // hands each part its own copy.
                specialPoints.Clear();
                int index = i++;
                // With an odd count of numbers, the last one has no partner and is dropped, so
                // '1,2,3' gives only (1,2).
                var strPara0 = strPara[1].Split(new char[] { ',' });
                // Consecutive numbers are taken in pairs: (n0,n1), (n2,n3) and so on. For
                // example, "1,2,3,4" gives the two points (1,2), (3,4).
                // Single.Parse uses the invariant culture and throws on text that is not a
                // number.
                for (int j = 1; j < strPara0.Length; j += 2)
                    specialPoints.Add(new SpecialPoint(Single.Parse(strPara0[j - 1], CultureInfo.InvariantCulture), Single.Parse(strPara0[j], CultureInfo.InvariantCulture)));

                // The kind word must equal 'line' or 'polyline' exactly, and no trimming is done.
                // A word with a space or a line break before it matches neither and adds no part.
                if (strPara[0].Equals("line"))
                    _partsList.Add(index, new Parts(index, specialPoints.ToArray(), Kind.line));
                else if (strPara[0].Equals("polyline"))
                    _partsList.Add(index, new Parts(index, specialPoints.ToArray(), Kind.polyLine));
            }
        }
        #endregion
    }
}
