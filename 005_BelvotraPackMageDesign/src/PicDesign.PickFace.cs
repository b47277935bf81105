/*
 * Turns the dot-and-line graph of a flat drawing into closed faces, then lets the user pick faces
 * to build a fold tree. PickFace first prunes dangling lines with RemoveSingle. It then starts at
 * the top-right dot and walks the outer outline with GetLinesOutside, and GetMinFace peels off one
 * small face at a time, detaching each line once two faces have used it, until no dots remain.
 * ReadyToPlayFaces stores each face's bounding box and a label at its center. A click on a label
 * highlights that face for PickFace_Paint, and a double click makes it the root for GetFaceList,
 * which links faces through fold lines with GetFaceTree, names them and reports each through
 * InputFace. The walks share _pdots, _plines, _resID, _linesGot, _linesMinface and _stPt, so
 * _resID must be cleared and _stPt set before each outline walk.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;

using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {

        #region pick faces
        /// <summary>
        /// 移除頭尾同一點且沒有點列的線
        /// </summary>
        private void RemovePDotLine()
        { 
            //移除這些線--從陣列中刪除
            List<int> DelIDx = new List<int>();
            // A line is dropped only when both ends are the same dot and it has no point list, so
            // closed curves that carry points survive.
            foreach (var kv in _plines)
            {
                if (kv.Value.Stp == kv.Value.Edp && kv.Value.Points == null) DelIDx.Add(kv.Key);
            }
            // Keys are gathered first and removed afterwards because a Dictionary cannot be
            // changed while it is being enumerated.
            foreach (var vk in DelIDx) _plines.Remove(vk);
            //從線段上移除(在PDot物件中)
            foreach (var kv in _pdots)
            {
                for (int i = 0; i < kv.Value.Lines.Count; i++)
                {
                    // After this pass each dot lists only keys still present in _plines, so later
                    // _plines[...] lookups through a dot do not hit removed lines.
                    if (!_plines.ContainsKey(kv.Value.Lines[i]))
                    {
                        kv.Value.Lines.RemoveAt(i);
                        // Stepping i back after RemoveAt keeps the entry that shifted into slot i
                        // from being skipped.
                        i--;
                    }
                }
            }
        }
        /// <summary>
        /// 移除孤立線(也就是頭尾都沒有接其他線的線)
        /// </summary>
        private void RemoveSingle()
        {
            // Dots are only collected during the scan and deleted afterwards. The method then
            // calls itself until a pass marks nothing, because deleting a dot's lines can leave a
            // neighbour with fewer than two. Example: for a chain A-B-C hanging off a face, C goes
            // in the first pass and B in the next.
            List<int> removeList = new List<int>();
            foreach (var pt in _pdots)
            {
                // A dot with one line, or with none, is a dead end and is marked. The exception is
                // a dot whose single line is a closed loop of one of the kinds tested below,
                // starting and ending at this dot.
                if (pt.Value.Lines.Count < 2) //碰觸點只有一條線
                {
                    //需要排除繪捲的點
                    if (pt.Value.Lines.Count > 0 && _partsList[_plines[pt.Value.Lines[0]].OldID].PartsKind == Kind.Arc && _partsList[_plines[pt.Value.Lines[0]].OldID].IsLagArc && _plines[pt.Value.Lines[0]].Stp == _plines[pt.Value.Lines[0]].Edp)
                    {
                        //是抽筋
                        continue;
                    }
                    //不規則線且起始點相同
                    if (pt.Value.Lines.Count > 0 && _partsList[_plines[pt.Value.Lines[0]].OldID].PartsKind == Kind.IrregularLine && _plines[pt.Value.Lines[0]].Points.Length > 2 && _plines[pt.Value.Lines[0]].Stp == _plines[pt.Value.Lines[0]].Edp)
                    {
                        // IrregularLine loops need more than two points to be kept; the BArc and
                        // DOVI tests below use the same start-equals-end and point-count rule.
                        continue;
                    }
                    //等邊弧且起終點相同
                    if (pt.Value.Lines.Count > 0 && _partsList[_plines[pt.Value.Lines[0]].OldID].PartsKind == Kind.BArc && _plines[pt.Value.Lines[0]].Points.Length > 2 && _plines[pt.Value.Lines[0]].Stp == _plines[pt.Value.Lines[0]].Edp)
                    {
                        continue;
                    }
                    //DOVI
                    if (pt.Value.Lines.Count > 0 && _partsList[_plines[pt.Value.Lines[0]].OldID].PartsKind == Kind.DOVI && _plines[pt.Value.Lines[0]].Stp == _plines[pt.Value.Lines[0]].Edp && _plines[pt.Value.Lines[0]].Points.Length > 2)
                    {
                        continue;
                    }
                    // Dots with zero lines fall through every test above, since each requires
                    // Count > 0, and are always marked.
                    removeList.Add(pt.Key);

                    //展示繪圖動畫
                    if (_isPW)
                    {
                        // StopDelete ends the pass at once: nothing collected so far is deleted
                        // and no further pass runs.
                        if (StopDelete) return;
                        // In _isPW mode each marked dot triggers a repaint and a 500 ms
                        // Thread.Sleep so the pruning can be watched step by step. The sleep
                        // blocks the calling thread, and in PickFace this mode runs inside a
                        // StaticMethods.RunTask action.
                        StaticMethods.InvokeRun(new Action(() => Invalidate()), PackMageDesign.Singleton);
                        System.Threading.Thread.Sleep(500);
                    }
                }
                else //碰觸點有兩條(或以上)的線
                {
                    // isSame is true only when every pair of lines at the dot is the same edge
                    // drawn twice: same kind, same two end dots in either direction, and for DOVI
                    // equal C2 and R. Two Arc lines on one centre with swapped ends, or a
                    // self-paired IsLagArc loop, count as different, so such dots stay.
                    Func<bool> isSame = () =>
                        {
                            for (int i = 0; i < pt.Value.Lines.Count; i++)
                            {
                                for (int j = i + 1; j < pt.Value.Lines.Count; j++)
                                {
                                    if (_partsList[_plines[pt.Value.Lines[i]].OldID].PartsKind != _partsList[_plines[pt.Value.Lines[j]].OldID].PartsKind) return false;//種類不同
                                    if ((_plines[pt.Value.Lines[i]].Stp != _plines[pt.Value.Lines[j]].Stp || _plines[pt.Value.Lines[i]].Edp != _plines[pt.Value.Lines[j]].Edp) &&
                                        (_plines[pt.Value.Lines[i]].Stp != _plines[pt.Value.Lines[j]].Edp || _plines[pt.Value.Lines[i]].Edp != _plines[pt.Value.Lines[j]].Stp)) return false;//不共頭尾
                                    if (_partsList[_plines[pt.Value.Lines[i]].OldID].PartsKind == Kind.Arc && _partsList[_plines[pt.Value.Lines[i]].OldID].Ctp == _partsList[_plines[pt.Value.Lines[j]].OldID].Ctp && _plines[pt.Value.Lines[i]].Stp == _plines[pt.Value.Lines[j]].Edp && _plines[pt.Value.Lines[i]].Edp == _plines[pt.Value.Lines[j]].Stp) return false;//共圓心，但不同弧
                                    // This test can only fire when the same line key appears twice
                                    // in the dot's list.
                                    if (pt.Value.Lines[i] == pt.Value.Lines[j] && _partsList[_plines[pt.Value.Lines[i]].OldID].PartsKind == Kind.Arc && _plines[pt.Value.Lines[i]].Stp == _plines[pt.Value.Lines[i]].Edp && _partsList[_plines[pt.Value.Lines[i]].OldID].IsLagArc) return false;//而且是抽筋
                                    if (_partsList[_plines[pt.Value.Lines[i]].OldID].PartsKind == Kind.DOVI && (_partsList[_plines[pt.Value.Lines[i]].OldID].C2 != _partsList[_plines[pt.Value.Lines[j]].OldID].C2 || _partsList[_plines[pt.Value.Lines[i]].OldID].R != _partsList[_plines[pt.Value.Lines[j]].OldID].R)) return false;//是DOVI且大小不同，線長與半徑不同
                                }
                            }
                            return true;
                        };
                    // Example: two identical lines between P and Q and nothing else. P is marked
                    // here, deleting it strips both lines from Q, and Q, now with zero lines, goes
                    // in the next pass.
                    if (isSame())
                    {
                        //和剛剛的狀況不同--這裡完全是拿孤立線來當雜質
                        removeList.Add(pt.Key);//刪除一條，反正之後非孤立線會將此兩條過濾掉，只剩孤立線待過濾
                        //展示繪圖動畫
                        if (_isPW)
                        {
                            if (StopDelete) return;
                            StaticMethods.InvokeRun(new Action(() => Invalidate()), PackMageDesign.Singleton);
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                }
            }
            //進行刪除--兩層刪除
            if (removeList.Count < 1) return;
            int lineIDX = -1;
            for (int i = 0; i < removeList.Count; i++)
            {
                lineIDX = -1;
                // The marked dot is itself in _pdots, so its own Lines list shrinks inside the
                // inner foreach; walking j downward keeps the remaining indexes valid.
                for (int j = _pdots[removeList[i]].Lines.Count - 1; j >= 0; j--)
                {
                    lineIDX = _pdots[removeList[i]].Lines[j];
                    foreach (var vk in _pdots)
                    {
                        // List.Remove drops only the first matching entry, so each visit removes
                        // one copy of the key from a dot.
                        if (vk.Value.Lines.Contains(lineIDX)) vk.Value.Lines.Remove(lineIDX);
                    }
                }
                _pdots.Remove(removeList[i]);
            }

            // Recursion stops at the early return above once a pass marks no dot.
            RemoveSingle();

        }



        /// <summary>
        /// Walks a closed boundary from dot nowPt, leaving each dot by the line with the smallest
        /// turn from reference point p0, and returns true when the walk gets back to _stPt. Every
        /// line taken goes to addLine and into _linesGot; a line already in _linesGot goes to
        /// delLine instead, since it is being walked a second time. Returns false on revisiting a
        /// dot in _resID, at a dead end, or on StopDelete.
        /// </summary>
        private bool GetLinesOutside(int nowPt, PointF p0, Action<int> addLine = null, Action<int> delLine = null)
        {
            // _resID holds the dots visited in this walk. Meeting one again means the path closed
            // somewhere other than _stPt, and the walk stops instead of circling forever.
            if (_resID.Contains(nowPt))
            {
                return false;
            }
            else
            {
                _resID.Add(nowPt);
                //計算角度與挑出
                float angle = 360f;
                // retangle keeps the smallest angle so far. Angles at or below angle_rule (0.001)
                // are skipped; since p0 is the point beside this dot on the line just walked, that
                // line measures zero and is not taken straight back.
                float retangle = 360f;
                float angle_rule = 0.001f;
                int nextLine = -1;
                Action faceLine = null;
                for (int i = 0; i < _pdots[nowPt].Lines.Count; i++)
                {
                    PLine ThisL = _plines[_pdots[nowPt].Lines[i]];
                    // The angle runs from p0 to the line's first point away from this dot (StpNext
                    // or EdpNext), so curves are judged by how they leave the dot, not by where
                    // they end.
                    if (ThisL.Stp == nowPt) angle = UiMath.ArcAngle(_pdots[nowPt].Pt, p0, ThisL.StpNext, false);//這裡沒有問題--
                    else if (ThisL.Edp == nowPt) angle = UiMath.ArcAngle(_pdots[nowPt].Pt, p0, ThisL.EdpNext, false);//array[_pDots[nowPt].Lines[i]]為陣列中之線，設定了點在這條線上

                    // Example: lines measuring 90 and 270 from p0 give retangle 90, and the first
                    // of them becomes nextLine.
                    if (angle > angle_rule && angle < retangle)
                    {
                        retangle = angle;
                        nextLine = _pdots[nowPt].Lines[i];
                        faceLine = null;
                    }
                    else if (angle == retangle)
                    {
                        // idx copies i so the lambda keeps this iteration's value; the loop
                        // variable itself keeps changing.
                        int idx = i;
                        faceLine = new Action(() =>
                        {
                            if (addLine != null) addLine(_pdots[nowPt].Lines[idx]);
                            if (!_linesGot.Contains(_pdots[nowPt].Lines[idx])) _linesGot.Add(_pdots[nowPt].Lines[idx]);
                            else if (delLine != null) delLine(_pdots[nowPt].Lines[idx]);
                        });
                    }
                    //角度為0且頭尾同一點的線視為開關點
                    if (angle == 0 && (_partsList[ThisL.OldID].PartsKind == Kind.Arc && _partsList[ThisL.OldID].IsLagArc && ThisL.Stp == ThisL.Edp || 
                                       _partsList[ThisL.OldID].PartsKind == Kind.IrregularLine && ThisL.Stp == ThisL.Edp ||
                                       _partsList[ThisL.OldID].PartsKind == Kind.BArc && ThisL.Stp == ThisL.Edp ||
                                       _partsList[ThisL.OldID].PartsKind == Kind.DOVI && ThisL.Stp == ThisL.Edp))
                    {
                        // A closed loop leaving at angle zero becomes nextLine even though it is
                        // below angle_rule. retangle is not updated here, so a later line with a
                        // smaller positive angle still takes precedence.
                        nextLine = _pdots[nowPt].Lines[i];
                        faceLine = null;
                    }
                }

                // Counts the dots visited, for the drawing animation.
                _getLinesOutsideCount++;  //展示繪圖動畫用
                //功能性優化--展示繪圖動畫
                if (_isPW)
                {
                    if (StopDelete) return false;
                    StaticMethods.InvokeRun(new Action(() => Invalidate()), PackMageDesign.Singleton);
                    // In _isPW mode each step repaints and pauses one second.
                    System.Threading.Thread.Sleep(1000);
                }


                // The tied line is recorded before nextLine, through the same
                // addLine/_linesGot/delLine rule.
                if (faceLine != null) faceLine();

                if (nextLine == -1)
                {
                    return false;
                }

                // addLine sees every line taken; only repeats reach delLine.
                if (addLine != null) addLine(nextLine);
                if (!_linesGot.Contains(nextLine)) _linesGot.Add(nextLine);
                else if (delLine != null) delLine(nextLine);

                // The walk continues at the line's other end, using the point beside that end as
                // the next p0, so angles there are measured from the line just walked. Example:
                // for a line with Stp A and Edp B, the walk continues at B with p0 = EdpNext. A
                // loop whose ends are both nowPt returns true only if nowPt is _stPt; otherwise
                // the call returns false because nowPt is in _resID.
                if (_plines[nextLine].Stp == nowPt)
                {
                    if (_plines[nextLine].Edp == _stPt) return true;
                    else return GetLinesOutside(_plines[nextLine].Edp, _plines[nextLine].EdpNext, addLine, delLine);
                }
                else
                {
                    if (_plines[nextLine].Stp == _stPt) return true;
                    else return GetLinesOutside(_plines[nextLine].Stp, _plines[nextLine].StpNext, addLine, delLine);
                }
            }
        }
        /// <summary>
        /// Detaches line idx from every dot's list but leaves it in _plines. GetMinFace passes this
        /// as delLine, so a line walked for a second face can no longer be reached by later walks.
        /// </summary>
        private void RemoveTwiceLines(int idx)
        {
            foreach (var vk in _pdots)
            {
                if (vk.Value.Lines.Contains(idx)) vk.Value.Lines.Remove(idx);
            }
        }



        /// <summary>
        /// 一小塊一小塊抓各自的面
        /// </summary>
        private void GetMinFace(int nowPt, PointF p0)
        {

            //計算角度與挑出
            float angle = 360f;
            float retangle = 360f;
            float angle_rule = 0.001f;
            int nextLine = -1;

            // The first line is chosen by the same smallest-angle rule as GetLinesOutside.
            for (int i = 0; i < _pdots[nowPt].Lines.Count; i++)
            {
                PLine ThisL = _plines[_pdots[nowPt].Lines[i]];
                if (ThisL.Stp == nowPt) angle = UiMath.ArcAngle(_pdots[nowPt].Pt, p0, ThisL.StpNext, false);
                else if (ThisL.Edp == nowPt) angle = UiMath.ArcAngle(_pdots[nowPt].Pt, p0, ThisL.EdpNext, false);

                if (angle > angle_rule && angle < retangle)
                {
                    retangle = angle;
                    nextLine = _pdots[nowPt].Lines[i];
                }
            }

            // A dead end stops all peeling from this dot without adding a face.
            if (nextLine == -1) return;//找不到下條線

            // The walk restarts at nowPt with p0 beside it on the chosen line. That line then
            // measures zero, so the walk first turns by the smallest positive angle away from it
            // and traces the small face alongside. The walk's return value is not checked; the
            // face is added either way.
            _resID.Clear();
            if (_plines[nextLine].Stp == nowPt) GetLinesOutside(_plines[nextLine].Stp, _plines[nextLine].StpNext, new Action<int>(idx =>
            {
                if (!_linesMinface.Contains(idx)) _linesMinface.Add(idx);
            }), new Action<int>(idx => RemoveTwiceLines(idx)));
            else GetLinesOutside(_plines[nextLine].Edp, _plines[nextLine].EdpNext, new Action<int>(idx =>
            {
                if (!_linesMinface.Contains(idx)) _linesMinface.Add(idx);
            }), new Action<int>(idx => RemoveTwiceLines(idx)));
            // ToList copies the lines, so clearing _linesMinface below does not empty the stored
            // face.
            _Minfaces.Add(new PMinFace(_linesMinface.ToList()));//加入面(某個點至pStart這段路徑)
            //一次生一片面
            RemoveSingle();
            _linesMinface.Clear();
            // The next face starts from the top-right dot of what remains; -1 means no dots are
            // left.
            _stPt = GetTopRightID();
            if (_stPt == -1) return;//所有片面都求出

            // The reference point lies 10 units to the right of the start dot, matching PickFace.
            PointF pp = new PointF(_pdots[_stPt].Pt.X + 10, _pdots[_stPt].Pt.Y);//為了確保這個點是右上角的針結，將它向右移一點做碰撞偵測
            bool LinesNotAttach = true;
            // A start dot touching no line in _linesGot lies on a piece not yet outlined.
            for (int i = 0; i < _pdots[_stPt].Lines.Count; i++) if (_linesGot.Contains(_pdots[_stPt].Lines[i])) { LinesNotAttach = false; break; }
            _resID.Clear();
            // Outlining such a piece first puts its boundary lines in _linesGot, so each is
            // detached when a face walk uses it a second time, as happened for the first piece.
            if (LinesNotAttach) GetLinesOutside(_stPt, pp);
            // Recursion goes one level deeper per face found.
            GetMinFace(_stPt, pp);
        }

        /// <summary>
        /// Picks the largest X and, on equal X, the smallest Y, which is higher on screen in
        /// WinForms coordinates. Example: dots at (5,3), (5,1) and (4,0) give the (5,1) dot.
        /// Returns -1 when _pdots is empty.
        /// </summary>
        private int GetTopRightID()
        {
            if (_pdots.Count < 1) return -1;

            int idx = _pdots.First().Key;//把現有點進行右上角判斷
            foreach (var vk in _pdots)
            {
                if (vk.Value.Pt.X > _pdots[idx].Pt.X) idx = vk.Key;
                else if (vk.Value.Pt.X == _pdots[idx].Pt.X && vk.Value.Pt.Y < _pdots[idx].Pt.Y) idx = vk.Key;
            }
            return idx;
        }

        /// <summary>
        /// Rebuilds _faceName with one label per face, in _Minfaces order, named "F" plus the
        /// index, and stores each face's bounding box. GetFaceList uses the boxes to find base
        /// faces and the centers to orient fold lines.
        /// </summary>
        private void ReadyToPlayFaces()//立體化展線前先找出幾個面的座標，用在之後放置文字
        {
            _faceName.Clear();
            float minX = 0;
            float minY = 0;
            float maxX = 0;
            float maxY = 0;

            List<PointF> centerP = new List<PointF>();


            for (int i = 0; i < _Minfaces.Count; i++)//moving from Minface #1 to Minface #n
            {
                for (int j = 0; j < _Minfaces[i].Lines.Count; j++)//把找到的每個面先拿出來讀
                {
                    PointF[] _points = new PointF[0];
                    // Virtual lines carry their own point list.
                    if (_plines[_Minfaces[i].Lines[j]].IsVirtual) _points = _plines[_Minfaces[i].Lines[j]].Points;//是虛實線(兩點以上)
                    else
                    {
                        // Lines whose OldID is not in _partsList are left out of the box.
                        if (!_partsList.ContainsKey(_plines[_Minfaces[i].Lines[j]].OldID)) continue;//舊檔把一個中間的拉斯線給丟掉了
                        Parts parts = _partsList[_plines[_Minfaces[i].Lines[j]].OldID];
                        switch (parts.PartsKind)//1易彎2繪捲3不規則,5不等摺型/DOVI,6等邊摺型/BArc
                        {
                            case Kind.IrregularLine:
                            case Kind.BArc:
                            case Kind.DOVI:
                                _points = _plines[_Minfaces[i].Lines[j]].Points;
                                break;
                            case Kind.Line:
                                // Endpoints come from _pdotsSave rather than _pdots, because
                                // pruning and peeling delete entries from _pdots.
                                _points = new PointF[] { _pdotsSave[_plines[_Minfaces[i].Lines[j]].Stp].Pt, _pdotsSave[_plines[_Minfaces[i].Lines[j]].Edp].Pt };
                                break;
                            case Kind.Arc:
                                // Arcs are turned into a 64-point polyline between the angles of
                                // their end dots about the centre, so the box covers the arc's
                                // bulge and not only its ends.
                                _points = SLDrawExp.GetPolyFromArc(64, parts.R, UiMath.PointAngle(parts.Ctp, _pdotsSave[_plines[_Minfaces[i].Lines[j]].Stp].Pt), UiMath.PointAngle(parts.Ctp, _pdotsSave[_plines[_Minfaces[i].Lines[j]].Edp].Pt), parts.Ctp, parts.IsLagArc);
                                break;
                        }
                    }
                    // The first line's first point seeds the bounds, so each face's box starts
                    // from its own geometry.
                    if (j == 0)
                    {
                        minX = maxX = _points[0].X;
                        minY = maxY = _points[0].Y;
                    }
                    for (int k = 0; k < _points.Length; k++)
                    {
                        minX = _points[k].X < minX ? _points[k].X : minX;
                        minY = _points[k].Y < minY ? _points[k].Y : minY;
                        maxX = _points[k].X > maxX ? _points[k].X : maxX;
                        maxY = _points[k].Y > maxY ? _points[k].Y : maxY;
                    }
                }
                // The face is read into a local, changed and stored back, which updates the list
                // entry whether PMinFace is a value or a reference type.
                PMinFace temp_Minface = _Minfaces[i];
                temp_Minface.MinX = minX;
                temp_Minface.MinY = minY;
                temp_Minface.MaxX = maxX;
                temp_Minface.MaxY = maxY;
                _Minfaces[i] = temp_Minface;

                // Example: a box from (0,0) to (40,20) gives the center (20,10).
                centerP.Add(new PointF((maxX + minX) / 2, (maxY + minY) / 2));
                _faceName.Add(new FaceName("F" + i.ToString(), i, centerP));
                // centerP is emptied after each face so every FaceName is built from that face's
                // center only.
                centerP.Clear();
            }
        }

        /// <summary>
        /// Runs the whole face search.
        /// </summary>
        private void PickFace()
        {
            //過濾孤立線
            if (_isPW)
            {
                // In _isPW mode only pruning and the outline walk run, on a background task with
                // exceptions ignored, and the method returns without building any faces.
                StaticMethods.RunTask(new Action(() =>
                {
                    try
                    {
                        // Pruning first leaves only dots with at least two lines, so the top-right
                        // dot is part of a closed outline.
                        RemoveSingle();//先過濾這個讓後續不會發生找不到最右上角的點的問題
                        _stPt = GetTopRightID();//把現有點進行右上角判斷
                        if (_stPt == -1) return;
                        PointF ptStart = new PointF(_pdots[_stPt].Pt.X + 10, _pdots[_stPt].Pt.Y);
                        _getLinesOutsideCount = 0;//展繪圖用
                        _resID.Clear();
                        GetLinesOutside(_stPt, ptStart);//找外圍邊框
                    }
                    catch { }
                }));
                // Returning here means no faces are built in this mode.
                return;
            }
            else RemoveSingle();//先過濾這個讓後續不會發生找不到最右上角的點的問題


            // -1 means nothing remained after pruning.
            _stPt = GetTopRightID();//把現有點進行右上角判斷
            if (_stPt == -1) return;

            PointF pp = new PointF(_pdots[_stPt].Pt.X + 10, _pdots[_stPt].Pt.Y);//為了確保這個點是右上角的針結，將它向右移一點做碰撞偵測    
            _getLinesOutsideCount = 0;//展繪圖用

            //展繪圖Task用
            if (_isPW)
            {
                Belvotra.PackMage.Common.StaticMethods.RunTask(new Action(() =>
                {
                    try
                    {
                        _resID.Clear();
                        GetLinesOutside(_stPt, pp);//找外圍邊框
                    }
                    catch { }
                }));
            }else
            {
                _resID.Clear();
                // If the outline does not close back at _stPt, no faces are built.
                if (!GetLinesOutside(_stPt, pp)) return;
                _getLinesOutsideCount = 0;//展繪圖用
                // Keeps a copy of the outline lines; GetFaceTree tests faces against it to mark
                // Kind 1.
                _linesOutside = _linesGot.ToList();//將目前找到的外圍線存放到_linesOutside

                // Peels all the small faces starting from the same dot and reference point as the
                // outline.
                GetMinFace(_stPt, pp);//一小塊一小塊看
                // Must follow GetMinFace, since it reads the finished _Minfaces.
                ReadyToPlayFaces();//先弄好要放面文字的中心點

                // Shows msg40 once faces are ready to pick.
                if (StatusBarVisible != null) StatusBarVisible(msg40);
            }
           
        }

        /// <summary>
        /// Builds the tree depth first from face idx, which must already be in _FacesHadGot. For
        /// each Fold line, the first other face not yet placed that holds the same line is added
        /// with idx as its base, that line as its fold line and Kind 0, and is expanded in turn. A
        /// face that gains no child here and touches the outline becomes Kind 1.
        /// </summary>
        private void GetFaceTree(int idx)//idx=MinFaces，找出目前畫到FaceIdx的所有面
        {
            bool find = true;//一開始假設要找的面是邊框
            // Count is one only on the first call from GetFaceList, so the root face is never set
            // to Kind 1.
            if (_FacesHadGot.Count == 1) find = false;//不是邊框
            List<int> _nowLineList = _Minfaces[idx].Lines;

            //取出Minfaces的LineIdx
            for (int i = 0; i < _nowLineList.Count; i++)
            {
                if (_partsList[_plines[_nowLineList[i]].OldID].Attribute == LineAttribute.Fold)//1可裁切線(外圍線)2可摺線(內部片面的線)3可填充色塊
                {

                    for (int j = 0; j < _Minfaces.Count; j++)
                    {
                        if (j == idx) continue;//同樣編號=本身
                        // Faces already placed are skipped, so each face gets one parent and the
                        // recursion cannot cycle.
                        if (_FacesHadGot.ContainsKey(j)) continue;//預防吃到自己


                        if (_Minfaces[j].Lines.Contains(_nowLineList[i]))
                        {
                            find = false;//是內部片面
                            _FacesHadGot.Add(j, new PFace(j, idx, _nowLineList[i], 0));//加入剛剛好找到的內部片面	
                            GetFaceTree(j);//目前idx=找到的j為計算翻出圖的狀態                             
                            // Only one child is attached per fold line.
                            break;
                        }
                    }

                }
            }

            if (find)
            {
                //Find:true是Minfaces[0]，也就是最大片的
                for (int i = 0; i < _nowLineList.Count; i++)
                {
                    if (_linesOutside.Contains(_nowLineList[i]))
                    {
                        // The entry is read, changed and stored back so the new Kind lands in the
                        // dictionary.
                        PFace temp_Minface = _FacesHadGot[idx];
                        temp_Minface.Kind = 1;
                        _FacesHadGot[idx] = temp_Minface;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// m0 is the index of the double-clicked face and becomes the root. Returns at once when no
        /// InputFace handler is attached, before any state changes.
        /// </summary>
        private void GetFaceList(int m0)
        {
            if (InputFace == null) return;
            // M numbers start at 0; S and H numbers start at 1.
            int indexM = 0;//一般面的編號(Main)
            int indexS = 1;//派工面的編號(Slave)
            int indexH = 1;//繪圖區裝飾用的面，不給翻的(Helper)

            if (FaceClear != null) FaceClear();
            // The root has no base face and no fold line (-1, -1).
            _FacesHadGot.Add(m0, new PFace(m0, -1, -1, 0));
            GetFaceTree(m0);

            // isOnlyLine is true when no face other than idx holds the line.
            Func<int, int, bool> isOnlyLine = (idx, LineIdx) =>
            {
                for (int j = 0; j < _Minfaces.Count; j++)
                {
                    if (idx == j) continue;
                    if (_Minfaces[j].Lines.Contains(LineIdx)) return false;
                }
                return true;
            };//是唯一的線
            //立面的劃分
            for (int i = 0; i < _Minfaces.Count; i++)//所有裝飾面
            {
                if (_FacesHadGot.ContainsKey(i)) continue;
                bool stepToHelper = false;
                for (int j = 0; j < _Minfaces[i].Lines.Count; j++)
                {
                    if (_partsList[_plines[_Minfaces[i].Lines[j]].OldID].Attribute == LineAttribute.Fold)
                    {
                        stepToHelper = true;
                        // A fold line shared with another face is passed over; only a fold line
                        // held by this face alone can attach it to a base.
                        if (!isOnlyLine(i, _Minfaces[i].Lines[j])) continue;//不是唯一的線

                        //搜索可能的基準面
                        float size_tmp = 0;
                        float size = 0;
                        Action stepToSide = null;
                        for (int k = 0; k < _Minfaces.Count; k++)//找所有一般面
                        {
                            if (k == i) continue;//本身不找
                            if (!_FacesHadGot.ContainsKey(k)) continue;
                            // The base is a placed face whose bounding box holds the fold line, as
                            // judged by MouseCatch.LineInRect.
                            if (MouseCatch.LineInRect(_pdotsSave[_plines[_Minfaces[i].Lines[j]].Stp].Pt, _pdotsSave[_plines[_Minfaces[i].Lines[j]].Edp].Pt, _Minfaces[k].MinX, _Minfaces[k].MinY, _Minfaces[k].MaxX, _Minfaces[k].MaxY))//找到了基準面，找面積最小者
                            {
                                size = (_Minfaces[k].MaxX - _Minfaces[k].MinX) * (_Minfaces[k].MaxY - _Minfaces[k].MinY);
                                // The smallest box wins, with 0 meaning none found yet. Example:
                                // boxes of 10x20 = 200 and 5x5 = 25 pick the 25 one.
                                if (size_tmp == 0 || size_tmp > size)
                                {
                                    size_tmp = size;

                                    //為下一個步驟用的參數複製                                    
                                    int nowFace = i;
                                    int baseFace = k;
                                    int foLine = _Minfaces[i].Lines[j];

                                    //遞迴--給下一次的回圈執行
                                    stepToSide = new Action(() =>
                                    {

                                        _FacesHadGot.Add(nowFace, new PFace(nowFace, baseFace, foLine, 0));
                                        GetFaceTree(nowFace);//目前idx=找到的j為計算翻出圖的狀態                             
                                        List<int> mList = new List<int>();
                                        bool key = false;
                                        // Collects nowFace and every entry enumerated after it;
                                        // these become the base face's Cover list, and the base is
                                        // set to Kind 0.
                                        foreach (var clone in _FacesHadGot)
                                        {
                                            if (clone.Key == nowFace) key = true;
                                            if (key) mList.Add(clone.Key);
                                        }
                                        PFace temp_FacesHadGot = _FacesHadGot[baseFace];
                                        temp_FacesHadGot.Kind = 0;
                                        for (int x = 0; x < mList.Count; x++) temp_FacesHadGot.Cover.Add(mList[x]);
                                        _FacesHadGot[baseFace] = temp_FacesHadGot;
                                        
                                    });
                                }
                            }
                        }
                        if (stepToSide != null) stepToSide();//執行最後找到的基準面
                        // Only the first unshared fold line is tried; if no box holds it, the face
                        // stays out of _FacesHadGot and is not reported.
                        break;//樓上找不到的基準面，都會指向申明Helper者
                    }
                }

                //沒有摺線的面是繪圖區裝飾用的面(Helper)
                if (!stepToHelper)
                {
                    // A face with no fold line at all becomes a helper (Kind 2) with no base.
                    _FacesHadGot.Add(i, new PFace(i, -1, -1, 2));
                }
            }

            // Names follow Kind in enumeration order. Example: kinds 0, 1, 0, 2 give M0, S1, M1,
            // H1.
            Dictionary<int, string> faceNames = new Dictionary<int, string>();
            foreach (var en in _FacesHadGot)
            {
                string name = "";
                switch (en.Value.Kind)
                {
                    case 0:
                        name = "M" + indexM++.ToString();
                        break;
                    case 1:
                        name = "S" + indexS++.ToString();
                        break;
                    case 2:
                        name = "H" + indexH++.ToString();
                        break;
                }
                faceNames.Add(en.Key, name);                
            }
            foreach (var en in _FacesHadGot)
            {
                //整理OldID，先A面
                List<List<int>> ALines = new List<List<int>>();
                // A virtual line contributes all its OldIDs; any other line contributes its single
                // OldID.
                List<int> TmpIDs = new List<int>();
                List<int> LinesTmp = _Minfaces[en.Key].Lines;
                for (int j = 0; j < LinesTmp.Count; j++)
                {
                    if (_plines[LinesTmp[j]].IsVirtual) TmpIDs.AddRange(_plines[LinesTmp[j]].OldIDs);
                    else TmpIDs.Add(_plines[LinesTmp[j]].OldID);
                }
                ALines.Add(TmpIDs);
                //--
                if (faceNames[en.Key][0] == 'H')//不是內部的面
                {
                    // Helper faces are reported with their own lines only, with no cover lines,
                    // fold line or base.
                    if (InputFace != null) InputFace(new SurfaceDefine(faceNames[en.Key], faceNames[en.Key], "", ALines, null, null, "", "", en.Key));
                }
                else
                {
                    //B面，用圍住的長方形面--取得並整理OldID
                    
                    List<List<int>> BLines = new List<List<int>>();
                    // Each face in Cover contributes one list of OldIDs.
                    for (int i = 0; i < en.Value.Cover.Count; i++)
                    {
                        List<int> TmpIDs1 = new List<int>();
                        List<int> LinesTmp1 = _Minfaces[en.Value.Cover[i]].Lines;
                        for (int j = 0; j < LinesTmp1.Count; j++)
                        {
                            if (_plines[LinesTmp1[j]].IsVirtual) TmpIDs1.AddRange(_plines[LinesTmp1[j]].OldIDs);
                            else TmpIDs1.Add(_plines[LinesTmp1[j]].OldID);
                        }
                        BLines.Add(TmpIDs1);
                    }
                    //--

                    //取得A-B面要接合的線段 - (取得線的起始用b立面的，結尾用A)
                    PointF[] RFaceLine = null;
                    // FoldLine is -1 for the root and for helpers, so only attached faces get a
                    // joining segment.
                    if (en.Value.FoldLine > -1)
                    {
                        PointF CtpA = PointF.Empty;
                        PointF CtpB = PointF.Empty;
                        for (int i = 0; i < _faceName.Count; i++)
                        {
                            // Face centers come from _faceName by ID; a center stays PointF.Empty
                            // if no label matches.
                            if (_faceName[i].ID == en.Key) CtpA = _faceName[i].CtpList[0];
                            else if (_faceName[i].ID == en.Value.BaseF) CtpB = _faceName[i].CtpList[0];
                        }


                        // The segment's ends come from the Parts record, not from the dots.
                        Parts Line_t = _partsList[_plines[en.Value.FoldLine].OldID];
                        PointF sp = Line_t.Stp;
                        PointF ep = Line_t.Edp;
                        // A mostly horizontal fold line is ordered by X, and a mostly vertical one
                        // by Y, depending on which side of the base face this face's center lies.
                        // Example: a fold from (10,5) to (0,5), face center Y 8 and base center Y
                        // 2, gives sp (0,5) and ep (10,5).
                        if (Math.Abs(Line_t.Stp.X - Line_t.Edp.X) > Math.Abs(Line_t.Stp.Y - Line_t.Edp.Y))//先切橫線
                        {
                            if (CtpA.Y > CtpB.Y)
                            {
                                sp = Line_t.Stp.X < Line_t.Edp.X ? Line_t.Stp : Line_t.Edp;
                                ep = Line_t.Stp.X > Line_t.Edp.X ? Line_t.Stp : Line_t.Edp;
                            }
                            else
                            {
                                sp = Line_t.Stp.X > Line_t.Edp.X ? Line_t.Stp : Line_t.Edp;
                                ep = Line_t.Stp.X < Line_t.Edp.X ? Line_t.Stp : Line_t.Edp;
                            }
                        }
                        else
                        {
                            if (CtpA.X > CtpB.X)
                            {
                                // When this face's center is right of the base, the end with the
                                // larger Y comes first.
                                sp = Line_t.Stp.Y > Line_t.Edp.Y ? Line_t.Stp : Line_t.Edp;
                                ep = Line_t.Stp.Y < Line_t.Edp.Y ? Line_t.Stp : Line_t.Edp;
                            }
                            else
                            {
                                sp = Line_t.Stp.Y < Line_t.Edp.Y ? Line_t.Stp : Line_t.Edp;
                                ep = Line_t.Stp.Y > Line_t.Edp.Y ? Line_t.Stp : Line_t.Edp;
                            }
                        }

                        RFaceLine = new PointF[] { sp, ep };

                    }
                    //-------
                    if (InputFace != null) InputFace(new SurfaceDefine(faceNames[en.Key], faceNames[en.Key], en.Value.BaseF > -1 ? faceNames[en.Value.BaseF] : "", ALines, BLines, RFaceLine, "0|90", "", en.Key));
                }
            }
            // Removing both handlers ends face picking once a tree has been built.
            this.MouseUp -= PickFace_MouseUp;
            this.MouseDoubleClick -= PickFace_MouseDoubleClick;
            if (ViewFaceName != null) ViewFaceName();
            //---
            if (FacelistOn != null) FacelistOn();
        }
        /// <summary>
        /// 挑面來做派工
        /// </summary>
        private void PickFace_MouseDoubleClick(object sender, MouseEventArgs e)//面立體圖要挑面，滑鼠秀都是雙Click
        {
            // Only a left double click picks the root face.
            if (e.Button != MouseButtons.Left) return;
            Action action = null;
            for (int i = 0; i < _faceName.Count; i++)
            {
                for (int j = 0; j < _faceName[i].RectFs.Count; j++)
                {
                    // The hit test uses the stored _mouseP, not e.Location.
                    if (MouseControls.CatchBox(_faceName[i].RectFs[j].X, _faceName[i].RectFs[j].Y, _faceName[i].RectFs[j].Width, _faceName[i].RectFs[j].Height, _mouseP))
                    {
                        int idx = i;
                        action = new Action(() =>
                        {
                            // All pick state is reset before the tree is rebuilt. idx is the
                            // label's position in _faceName, which equals its face index because
                            // ReadyToPlayFaces adds one label per face in _Minfaces order.
                            _FacesHadGot.Clear();
                            _pickedList.Clear();
                            _linesMinPick.Clear();
                            PackMageDesign.Singleton.ReSetBoxID();
                            GetFaceList(idx);
                            if (StatusBarVisible != null) StatusBarVisible("");
                            _PickFaceButton = false;
                        });
                        // Setting i past the end, together with the break, leaves both loops, so
                        // the first matching label wins.
                        i = _faceName.Count;
                        break;
                    }
                }
            }
            if (action != null) action();
            Invalidate();
        }
        private void PickFace_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;//pick faces

            Action action = null;
            // Clearing first means a click outside every label drops the highlight.
            _pickedList.Clear();
            _linesMinPick.Clear();

            for (int i = 0; i < _faceName.Count; i++)
            {
                for (int j = 0; j < _faceName[i].RectFs.Count; j++)
                {
                    if (MouseControls.CatchBox(_faceName[i].RectFs[j].X, _faceName[i].RectFs[j].Y, _faceName[i].RectFs[j].Width, _faceName[i].RectFs[j].Height, _mouseP))
                    {
                        int idx = i;
                        action = new Action(() =>
                        {
                            // The face's line keys are copied so PickFace_Paint can redraw them.
                            _linesMinPick = _Minfaces[_faceName[idx].ID].Lines.ToList();
                        });
                        i = _faceName.Count;
                        break;
                    }
                }
            }
            if (action != null) action();
            Invalidate();
        }

        /// <summary>
        /// 立面的畫圖部份
        /// </summary>
        private void PickFace_Paint(object sender, PaintEventArgs e)
        {
            // Each highlighted line is rebuilt into points by the same rules as ReadyToPlayFaces.
            for (int i = 0; i < _linesMinPick.Count; i++)
            {
                PointF[] _points = new PointF[0];
                if (_plines[_linesMinPick[i]].IsVirtual) _points = _plines[_linesMinPick[i]].Points;//是虛實線(兩點以上)
                else
                {
                    if (!_partsList.ContainsKey(_plines[_linesMinPick[i]].OldID)) continue;//舊檔把一個中間的拉斯線給丟掉了
                    Parts parts = _partsList[_plines[_linesMinPick[i]].OldID];
                    switch (parts.PartsKind)//1易彎2繪捲3不規則,5不等摺型/DOVI,6等邊摺型/BArc
                    {
                        case Kind.IrregularLine:
                        case Kind.BArc:
                        case Kind.DOVI:
                            _points = _plines[_linesMinPick[i]].Points;
                            break;
                        case Kind.Line:
                            _points = new PointF[]{_pdotsSave[_plines[_linesMinPick[i]].Stp].Pt, _pdotsSave[_plines[_linesMinPick[i]].Edp].Pt };
                            break;
                        case Kind.Arc:
                            _points = SLDrawExp.GetPolyFromArc(64, parts.R, UiMath.PointAngle(parts.Ctp, _pdotsSave[_plines[_linesMinPick[i]].Stp].Pt), UiMath.PointAngle(parts.Ctp, _pdotsSave[_plines[_linesMinPick[i]].Edp].Pt), parts.Ctp, parts.IsLagArc);
                            break;
                    }
                }

                // ZoomPoint maps drawing coordinates to the current view before drawing.
                DrawParts.DrawPolyline(e.Graphics, _points, ColorSelect, (PointF[] p) => ZoomPoint(p));

            }
            // Every face label is drawn, not only the picked one.
            for (int i = 0; i < _faceName.Count; i++) _faceName[i].DrawFaceName(e.Graphics, ColorString, _zoom, _middleP, _centerP, false, 1f); //看得到面的文字，質檢有需要
        }
        #endregion


    }
}
