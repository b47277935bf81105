/*
 * Finds snap points for target points and handles text signatures placed on the picture box.
 * CatchTwo looks for where a circle (cp, r) meets a nearby straight line or arc and returns the
 * candidate closest to the mouse. The mouse-move handler, inside StaticMethods.RunTask, computes a
 * position on a target point's own line or arc once the pointer rests near it and passes it to
 * SetPointLine. The paint handler draws every target point and every entry in _showCatch, the
 * shared map that CatchTwo fills with its "catch2" helper arc. The SignTxt handlers form a press,
 * drag, release and paint sequence sharing _stp, _edp, _isMove and each sign's IsPacked flag.
 */
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Design;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {
        /// <summary>
        /// 捕捉另一个目标点
        /// </summary>
        /// <param name="res">返回值</param>
        /// <returns>是否有捕捉 到点</returns>
        bool CatchTwo(int idx, PointF cp, float r, out PointF res)
        {
            res = new PointF();
            // min starts at Band and shrinks to each accepted distance, so a candidate must be
            // inside _band and nearer the mouse than every earlier one; e.g. with _band 5 and Band
            // above 3, hits 3 and 2 pixels away leave the 2-pixel point as the result.
            float min = Band, dist = 0;
            float zBand = _zBand;
            // The winning candidate is kept as a delegate and run only at the end, so the first
            // pass writes its "catch2" helper arc to _showCatch just for the point actually
            // returned, not for every candidate tried.
            Func<PointF> pa = null;

            #region 捕捉其他目标点的端点线形交点
            // First pass: arcs attached to the other target points; the target point at idx is
            // skipped.
            for (int j = 0; j < _targetPoints.Count; j++)
            {
                if (j == idx) continue;
                PointF pt = ZoomPoint(_targetPoints[j].Pt);
                for (int i = 0; i < _targetPoints[j].Lines.Count; i++)
                {
                    int line = _targetPoints[j].Lines[i];
                    // Line ids whose part is missing from _partsList are ignored, and only arcs
                    // (zwc) are considered in this pass.
                    if (!_partsList.ContainsKey(line)) continue;
                    Kind k = _partsList[line].PartsKind;
                    if (k != Kind.zwc) continue;
                    PointF st = _partsList[line].Stp, ed = _partsList[line].Edp, ct = _partsList[line].Ctp;

                    //捕捉目标点另一个端点
                    if (MouseControls.CatchPoint(ZoomPoint(ed), pt, 0.0001f))
                    {
                        // Runs only when the other target point sits on the arc's end point
                        // (within 0.0001 in screen units) and the mouse lies on that arc in screen
                        // coordinates, with the radius scaled by _zoom and PZoom and _band as
                        // tolerance.
                        if (MouseControls.CatchSLArc(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[line].IsLagArc, _partsList[line].R * _zoom * PZoom, _band))
                        {
                            //得到线形与圆的交点
                            PointF[] pf = UiMath.ArcIntersectPoint(cp, r, _partsList[line].Ctp, _partsList[line].R);
                            // Intersections come back unzoomed, so each is zoomed before its
                            // distance to _mouseP is measured; null means the circles do not meet,
                            // and the continue moves to the next line, skipping the start-point
                            // check below for this line.
                            if (pf == null) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[0]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    float pcR = _partsList[line].R;
                                    // The helper arc runs from the matched end point ed to the
                                    // intersection, keyed "catch2" so it replaces any earlier
                                    // entry.
                                    pa = () =>
                                    {
                                        var tsc = new ShowCatch(ed, pf[0], ct, pcR, "");
                                        _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                        return pf[0];
                                    };
                                }
                            }

                            // A single intersection ends the work for this line here, which also
                            // skips the start-point check.
                            if (pf.Length < 2) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[1]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    float pcR = _partsList[line].R;
                                    pa = () =>
                                    {
                                        var tsc = new ShowCatch(ed, pf[1], ct, pcR, "");
                                        _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                        return pf[1];
                                    };
                                }
                            }
                        }
                    }
                    //捕捉目标点另一个端点
                    if (MouseControls.CatchPoint(ZoomPoint(st), pt, 0.0001f))
                    {
                        // Same test for a target point sitting on the arc's start point; the
                        // helper arc is then recorded from the intersection to st.
                        if (MouseControls.CatchSLArc(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[line].IsLagArc, _partsList[line].R * _zoom * PZoom, _band))
                        {
                            //得到线形与圆的交点
                            PointF[] pf = UiMath.ArcIntersectPoint(cp, r, _partsList[line].Ctp, _partsList[line].R);
                            if (pf == null) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[0]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    float pcR = _partsList[line].R;
                                    pa = () =>
                                    {
                                        var tsc = new ShowCatch(pf[0], st, ct, pcR, "");
                                        _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                        return pf[0];
                                    };
                                }
                            }

                            if (pf.Length < 2) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[1]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    float pcR = _partsList[line].R;
                                    pa = () =>
                                    {
                                        var tsc = new ShowCatch(pf[1], st, ct, pcR, "");
                                        _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                        return pf[1];
                                    };
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            #region 捕捉其他目标点的线形交点
            // Second pass: every straight line and arc on the drawing, tested in unzoomed
            // coordinates with tolerance zBand, competing with the first pass through the same
            // min.
            foreach (var part in _partsList)
            {
                // While parts are being moved, the picked ones are left out of the search.
                if (_isMove && _pickedList.Contains(part.Key)) continue;
                // The line the target point itself lies on is excluded. The check only applies for
                // idx >= 0.
                if (idx >= 0 && _targetPoints[idx].LineName == part.Key) continue;
                switch (part.Value.PartsKind)
                {
                    case Kind.zx:
                        // The mouse is unzoomed here because the line ends are stored unzoomed and
                        // zBand is the matching unzoomed tolerance.
                        if (MouseControls.CatchLine(part.Value.Stp, part.Value.Edp, NotZoomPoint(_mouseP), zBand))
                        {
                            //得到线形与圆的交点
                            PointF[] pf = UiMath.LineIntersectArcPoint(part.Value.Stp, part.Value.Edp, cp, r, 0.1);
                            if (pf == null) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[0]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    // Candidates from this pass only return the point and do not
                                    // touch _showCatch.
                                    pa = () => { return pf[0]; };
                                }
                            }

                            if (pf.Length < 2) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[1]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    pa = () => { return pf[1]; };
                                }
                            }
                        }
                        break;

                    case Kind.zwc:
                        // Arcs are tested with end and start swapped and IsLagArc not negated,
                        // unlike the screen-space test in the first pass; a null or single result
                        // moves on to the next part.
                        if (MouseControls.CatchSLArc(part.Value.Edp, part.Value.Stp, part.Value.Ctp, NotZoomPoint(_mouseP), part.Value.IsLagArc, part.Value.R, zBand))
                        {
                            //得到线形与圆的交点
                            PointF[] pf = UiMath.ArcIntersectPoint(cp, r, part.Value.Ctp, part.Value.R);
                            if (pf == null) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[0]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    pa = () => { return pf[0]; };
                                }
                            }

                            if (pf.Length < 2) continue;
                            if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pf[1]), _mouseP)))
                            {
                                if (dist < min)
                                {
                                    min = dist;
                                    pa = () => { return pf[1]; };
                                }
                            }
                        }
                        break;
                }
            }
            #endregion
            // With no candidate in the band, res stays the default (0,0) point and false is
            // returned.
            if (pa != null)
            {
                res = pa();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 鼠标划上一个标记点画辅助线直到划上与该标记点同一条线形
        /// </summary>
        void CatchTargetPoint_MouseMove(object sender, MouseEventArgs e)
        {
            // While the pointer moves more than 1.5 between events, only the latest position is
            // stored and _cmovP cleared; the search below runs only once the pointer has nearly
            // stopped.
            if (!(_tmovP.Equals2(_mouseP, 1.5f)))
            {
                _tmovP = _mouseP;
                _cmovP = PointF.Empty;
                return;
            }

            _tmovP = _mouseP;
            float pband = 1.0f;

            // movP copies the current position, so the task works on the point where the pointer
            // stopped even if _mouseP changes while it runs.
            PointF movP = _mouseP;
            StaticMethods.RunTask(() =>
            {
                // Scanning starts at _index and stops as soon as _isTurn is true; the task sets
                // _isTurn itself when it finishes.
                for (int i = _index; i < _targetPoints.Count; i++)
                {
                    if (_isTurn) break;
                    List<int> lm = new List<int>(_targetPoints[i].Lines.Keys);
                    // Points with no lines and the point at _movIdx are skipped.
                    if (lm.Count < 1 || i == _movIdx) continue;
                    if (lm.Count > 1)//两线形以上连接处
                    {
                        // A point joining two or more lines is handled only when it lies inside a
                        // non-empty _mouseRect; CatchTargetPoint.ListIn picks one of its lines,
                        // and a positive id is passed to SetPointLine with the mouse position.
                        if (!_mouseRect.IsEmpty && _mouseRect.Contains(_targetPoints[i].Pt.X, _targetPoints[i].Pt.Y))
                        {
                            int line = CatchTargetPoint.ListIn(lm, this._partsList, _targetPoints[i].Lines, movP);
                            if (line > 0) SetPointLine(i, line, movP);
                        }
                        continue;
                    }
                    // Single-line point: a position on its own line near the mouse is computed and
                    // passed to SetPointLine.
                    int key = lm[0];
                    switch (_partsList[key].PartsKind)
                    {
                        case Kind.zx://直线
                            if (UiMath.CatchLine(_partsList[key].Stp, _partsList[key].Edp, movP, _zBand))
                            {
                                // For straight lines, once RectCatch accepts the mouse near the
                                // point with pband 1.0, the foot of the perpendicular from the
                                // mouse to the line is used.
                                if (RectCatch(movP, _targetPoints[i].Pt, pband))
                                {
                                    PointF res = UiMath.CatchPerpendicular(_partsList[key].Stp, _partsList[key].Edp, movP);
                                    SetPointLine(i, key, res);
                                }
                            }
                            break;
                        case Kind.zwc://圆弧
                            /* 判断哪一段线，垂足在所在线范围内*/
                            if (MouseControls.CatchSLArc(_partsList[key].Edp, _partsList[key].Stp, _partsList[key].Ctp, movP, _partsList[key].IsLagArc, _partsList[key].R, _zBand))
                            {
                                // _temppf is reset to float.MaxValue in both coordinates on each
                                // arc match.
                                _temppf = new PointF(float.MaxValue, float.MaxValue);
                                if (RectCatch(movP, _targetPoints[i].Pt, pband))
                                {
                                    // For arcs the position comes from two distances: d, from Edp
                                    // to the mouse, and the chord Edp–Stp minus d; e.g. a chord of
                                    // 10 with the mouse 4 from Edp passes 4 and 6 to
                                    // PointEquidistant.
                                    PointF pf = CatchTargetPoint.PointEquidistant(_partsList[key].Edp, _partsList[key].Stp, _partsList[key].Ctp, MouseControls.CatchPointDist(_partsList[key].Edp, movP), MouseControls.CatchPointDist(_partsList[key].Edp, _partsList[key].Stp) - MouseControls.CatchPointDist(_partsList[key].Edp, movP));
                                    SetPointLine(i, key, pf);
                                }
                            }
                            break;
                    }
                }
                // After the scan, _isUndo is cleared and the canvas repainted with the results.
                _isTurn = true;
                _isUndo = false;
                _canvas.Invalidate();
            });
        }
        /// <summary>
        /// 绘制所有显示的目标点和捕捉辅助线相关的
        /// </summary>
        void CatchTargetPoint_Paint(object sender, PaintEventArgs e)
        {
            //绘制所有目标点
            for (int i = 0; i < _targetPoints.Count; i++)
            {
                // Target points are stored unzoomed and converted with ZoomPoint at draw time.
                DrawUI.UILittleCross(e.Graphics, ZoomPoint(_targetPoints[i].Pt), ColorCatchPt);
            }
            // One pen serves all entries; only the line and arc cases set it to dashed, and the
            // marker cases draw with their own helpers in ColorCatchPt.
            Pen pen = new Pen(ColorAuxiliary, 1);

            foreach (var item in _showCatch)
            {
                switch (item.Value.Type)
                {
                    case ShowCatchType.zx:
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        e.Graphics.DrawLine(pen, ZoomPoint(item.Value.Stp), ZoomPoint(item.Value.Edp));
                        break;
                    case ShowCatchType.zwc:
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        // The stored radius is unzoomed, so it is scaled by _zoom and PZoom like
                        // the points.
                        DrawUI.DrawArc(e.Graphics, pen, ZoomPoint(item.Value.Stp), ZoomPoint(item.Value.Edp), ZoomPoint(item.Value.Ctp), item.Value.R * _zoom * PZoom, true);
                        break;
                    case ShowCatchType.端点:
                        DrawUI.UILittleX(e.Graphics, ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    #region test TestKind
                    case ShowCatchType.端点或中点:
                        DrawUI.UILittleCross(e.Graphics, ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.垂点:
                        DrawUI.UIPointSquare(e.Graphics, ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.线上任意点:
                        DrawUI.UIOnLineHourglass(e.Graphics, ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.自由参考点:
                        DrawUI.UIBigX(e.Graphics, ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.交点:
                        DrawUI.UIPedal(e.Graphics, ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.端点和中心点对齐:
                        DrawUI.UILittleX(e.Graphics, ZoomPoint(item.Value.Stp), ColorCatchPt);
                        // This case also prints the point's coordinates next to the marker.
                        TestClass.DrawString(e.Graphics, item.Value.Stp.ToStringP(), ZoomPoint(item.Value.Stp));
                        break;
                        #endregion
                }
            }
        }
        /// <summary>
        /// 返回一个捕捉点上的pl列表中的线形集合/不是同一条
        /// </summary>
        /// <param name="lines">线形ID集合</param>
        /// <param name="tgp">捕捉点</param>
        List<int> ListIn(List<int> lines, PointF tgp)
        {
            // The 0.0001 tolerance keeps only lines and arcs that pass through tgp, in the order
            // of lines; ids missing from _partsList and kinds other than zx and zwc are skipped.
            float bnd = 0.0001f;
            List<int> res = new List<int>();   //结果线形ID集合
            Parts plt = new Parts();
            for (int i = 0; i < lines.Count; i++)
            {
                if (!_partsList.ContainsKey(lines[i])) continue;
                plt = _partsList[lines[i]];
                switch (plt.PartsKind)
                {
                    case Kind.zx://线形集合里储存的线形
                        if (MouseControls.CatchLine(plt.Stp, plt.Edp, tgp, bnd)) res.Add(lines[i]);
                        break;

                    case Kind.zwc://圆弧
                        if (MouseControls.CatchSLArc(plt.Edp, plt.Stp, plt.Ctp, tgp, plt.IsLagArc, plt.R, bnd)) res.Add(lines[i]);
                        break;
                }
            }
            return res;
        }
        /// <summary>
        /// 返回一个捕捉点上的pl列表中的线形集合/不是同一条
        /// </summary>
        List<int> ListIn(Dictionary<int, Parts> lines, PointF tgp)
        {
            float bnd = 0.0001f;
            List<int> res = new List<int>();   //结果线形ID集合
            // Same test over a given dictionary of parts, returning the keys of those passing
            // through tgp in enumeration order.
            foreach (var item in lines)
            {
                switch (item.Value.PartsKind)
                {
                    case Kind.zx://线形
                        if (MouseControls.CatchLine(item.Value.Stp, item.Value.Edp, tgp, bnd)) res.Add(item.Key);
                        break;

                    case Kind.zwc://圆弧
                        if (MouseControls.CatchSLArc(item.Value.Edp, item.Value.Stp, item.Value.Ctp, tgp, item.Value.IsLagArc, item.Value.R, bnd)) res.Add(item.Key);
                        break;
                }
            }
            return res;
        }

        #region 签名功能
        /// <summary>
        /// 按下鼠标左键判定起点，每次重新按下鼠标左键并不改变已有的点
        /// </summary>
        void SignTxt_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            Action act = null;
            PointF pf = _mouseP;//捕捉点
            // The click position is taken from the event when present, otherwise from the last
            // mouse position.
            if (e != null) pf = e.Location;
            // Each text sign is hit-tested against its RectF, which SignTxt_Paint refreshes on
            // each draw; signs not under the click are deselected.
            for (int i = 0; i < _signList.Count; i++)//是否能移动在已存在签名块上
            {
                if (_signList[i].SK != SignKind.txt) continue;
                if (MouseControls.CatchBox(_signList[i].RectF.X, _signList[i].RectF.Y, _signList[i].RectF.Width, _signList[i].RectF.Height, pf))
                {
                    // j copies i so the delegate marks this sign and not the loop's final index;
                    // when several signs lie under the click, the last in list order is marked,
                    // and earlier hits keep their previous IsPacked.
                    int j = i;
                    act = () =>
                           {
                               var p = _signList[j]; p.IsPacked = true; _signList[j] = p;//标记选中
                               _isMove = true;
                           };
                }
                else { var p = _signList[i]; p.IsPacked = false; _signList[i] = p; }
            }
            // A hit turns move mode on; a click on empty space turns it off.
            if (act != null)  //假如点击在签名块上set start ed
                act();
            else
                _isMove = false;
            // Both drag points start at the click; SignTxt_MouseMove then updates only _edp.
            _stp = _edp = pf;   //假如点击在空白上set start end

        }
        /// <summary>
        /// 画一个矩形框试行修改_edp
        /// </summary>
        void SignTxt_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The end point follows the mouse so SignTxt_Paint can draw the selection box or the
            // moving sign.
            _edp = _mouseP;
            this.Invalidate();
        }

        /// <summary>
        /// 判定画签名块不是移动签名块
        /// </summary>
        void SignTxt_MouseUp(object sender, MouseEventArgs e)
        {
            #region 空白添加新签名
            if (e.Button != MouseButtons.Left) return;
            RectangleF rect = MouseCatch.TwoPointRect(_stp, _edp);//矩形框起始点走势
            // A plain click, or a drag with zero width or height, gives an empty rectangle, which
            // is replaced by a 23 by 23 box at the press point.
            if (rect.IsEmpty) rect = new RectangleF(_stp, new SizeF(23, 23));
            if (!_isMove && !rect.IsEmpty)
            {
                TextBox txtContent = new TextBox();
                // The box is placed in control pixel coordinates and is never smaller than 23 by
                // 23.
                txtContent.Location = new System.Drawing.Point((int)rect.Location.X, (int)rect.Location.Y);
                txtContent.Name = "txtContent";
                txtContent.Width = (int)(rect.Width > 23 ? rect.Width : 23);
                txtContent.Height = (int)(rect.Height > 23 ? rect.Height : 23);
                txtContent.Multiline = true;
                txtContent.BorderStyle = BorderStyle.FixedSingle;
                txtContent.ImeMode = ImeMode.NoControl;
                txtContent.Visible = true;
                bool isc = _isCtrl;
                // Validating fires when the text box loses focus: non-empty text becomes a new
                // sign with the next _name id at the unzoomed box corner, and in every case the
                // box is then removed and focus returned to the picture box.
                txtContent.Validating += (obj, ne) =>
                {
                    if (!string.IsNullOrEmpty(txtContent.Text))
                    {
                        int name = _name++;
                        PointF p = NotZoomPoint(rect.Location.X, rect.Location.Y);
                        // The point array holds the corner three times, plus (1,0) and an empty
                        // point.
                        _signList.Add(new Signs(name, txtContent.Text, SignKind.txt, new PointF[] { p, p, new PointF(1f, 0), PointF.Empty, p }));
                    }
                    this.Controls.Remove(txtContent);
                    this.Focus();
                };
                this.Controls.Add(txtContent);
                txtContent.BringToFront();
                txtContent.Focus();
            }
            #endregion

            #region 移动上一个签名位置
            else if (_isMove)
            {
                // Every selected sign is shifted by the drag from _stp to _edp, both converted to
                // unzoomed coordinates.
                for (int i = 0; i < _signList.Count; i++)
                {
                    if (!_signList[i].IsPacked) continue;
                    _signList[i] = Signs.MoveSign(_signList[i], NotZoomPoint(_stp), NotZoomPoint(_edp));
                }
            }
            #endregion

            #region 只是为了选中框里的签名而已
            else
            {
                this.Focus();
            }
            #endregion
            // Drag points and flags are reset so the next press starts afresh.
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _isLine = _isMove = false;
            this.Invalidate();
        }

        void SignTxt_Paint(object sender, PaintEventArgs e)
        {
            // The font scales with PZoom so sign text keeps its size relative to the drawing.
            Font font = new Font("Tahoma", SignFontSize * PZoom);
            for (int i = 0; i < _signList.Count; i++)
            {
                // Only selected signs are drawn here.
                if (!_signList[i].IsPacked) continue;

                Signs sg = _signList[i];
                // While moving, the sign is drawn offset by the drag from _stp to _edp; either way
                // the returned rectangle is stored back as RectF, which SignTxt_MouseDown uses for
                // hit-testing.
                if (_isMove)
                    sg.RectF = _signList[i].DrawSignMove(e.Graphics, ColorSelect, _zoom * PZoom, _mMouseMove, _centerP, font, _stp, _edp, 1f);
                else
                    sg.RectF = _signList[i].DrawSign(e.Graphics, ColorSelect, _zoom * PZoom, _mMouseMove, _centerP, font, 1.0f);
                _signList[i] = sg;
            }
            // When not moving, a drag that has left its start point shows the red selection
            // rectangle.
            if (!_isMove && !_stp.IsEquals(_edp))
                DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);
        }
        #endregion
    }
}
