/*
 * Adds mouse-driven tools to the picture-box designer for drawing arcs and for placing length and
 * angle dimensions. Each tool is a small state machine over the shared flags _isCreate and
 * _isMove, plus _sac while an angle's edges are being picked. MouseDown handlers advance the state
 * on each left click. MouseMove handlers update the working fields _stp, _edp, _ctp, _tstp, _tedp
 * and _arcR in zoomed screen coordinates, and Paint handlers draw a preview from those same
 * fields. When a tool finishes, points go through NotZoomPoint and radii are divided by _zoom
 * before a Parts entry (with an undo record) or a Signs entry is stored, so stored geometry does
 * not depend on the current zoom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        #region 弧长计算2

        /// <summary>
        /// 输入弧长值后画弧
        /// </summary>
        /// <param name="data">长度值</param>
        public void ArcTwoEnterLength(float data)
        {
            //判断一靠拢起点还是终点，起点和终点
            var tedp = UiMath.CenterPerpendicularPoint(_stp, _edp, data * _zoom,
                                                       MouseControls.CatchSLArcSide(_edp, _stp, _ctp, _mouseP,
                                                                                    UiMath.IsItLargeArc(_ctp, _stp,
                                                                                                        _edp), _arcR));
            //得到圆心
            _ctp =
                UiMath.PerpendicularIntersectPoint(_stp, tedp,
                                                   tedp, _edp);

            // _ctp is the result of PerpendicularIntersectPoint over the chords _stp–tedp and
            // tedp–_edp, and it is used as the centre of the arc through those three points; the
            // radius is measured from the start to that centre, still in zoomed units.
            _arcR = (float)UiMath.GetLong(_stp, _ctp);

            // _name is a running id counter that parts, signs and target points all draw from; the
            // post-increment gives this arc the current value.
            var i = _name++;
            // The side of the chord on which tedp lies decides the stored direction: on one side
            // the arc is saved start→end, on the other end→start, so the part describes the arc
            // passing through tedp.
            if (MouseControls.CatchSLArcSide(_edp, _stp, _ctp, tedp, UiMath.IsItLargeArc(_ctp, _stp, _edp),
                                             _arcR))
            {
                // Points go through NotZoomPoint and the radius is divided by _zoom, so the part
                // is kept in unzoomed model coordinates; the large-arc flag is computed for the
                // same point order as the stored ends.
                var ary = new Parts(i, NotZoomPoint(_stp), NotZoomPoint(_edp),
                                    NotZoomPoint(_ctp), _arcR/_zoom,
                                    UiMath.IsItLargeArc(_ctp, _stp, _edp));

                _partsList.Add(i, ary);
                // The new arc is recorded as a Paste operation stamped with an OLE Automation date
                // so it can be undone, and clearing _redo drops the redo history once a fresh edit
                // is made.
                _undo.Add(new OpsCAD(EOperationCAD.Paste, ary,
                                     DateTime.Now.ToOADate()));
                _redo.Clear();
            }
            else
            {
                var ary = new Parts(i, NotZoomPoint(_edp), NotZoomPoint(_stp),
                                    NotZoomPoint(_ctp), _arcR/_zoom,
                                    UiMath.IsItLargeArc(_ctp, _edp, _stp));
                _partsList.Add(i, ary);
                _undo.Add(new OpsCAD(EOperationCAD.Paste, ary, DateTime.Now.ToOADate()));
                _redo.Clear();
            }
            // Resets the length input through the TxtLength callback; clearing _isMove (with
            // _isCreate already false) makes ArcTwo_Paint draw no further preview.
            TxtLength?.Invoke("", PointF.Empty);
            _isMove = false;

            StatusBarVisible?.Invoke(msg8);
            // Requests a repaint of the control.
            Invalidate();
        }

        /// <summary>
        /// While _isCreate holds, only the chord between the two picks is drawn; during _isMove the
        /// arc is drawn with its endpoint order chosen by _isLargeArc, and a length label is placed
        /// between the chord midpoint and the arc.
        /// </summary>
        private void ArcTwo_Paint(object sender, PaintEventArgs e)
        {
            if (_isCreate)
            {
                e.Graphics.DrawLine(new Pen(ColorProcess), _stp, _edp);
            }
            else
            {
                if (_isMove)
                {
                    if (_isLargeArc)
                    {
                        DrawUI.DrawArc(e.Graphics, new Pen(ColorProcess), _stp, _edp, _ctp, _arcR, true);
                        if (!_isTargetPointInput)
                        {
                            // The label value is the screen distance from the chord midpoint c to
                            // sp, the point CenterArcPoint returns for this arc.
                            var c = UiMath.CenterLinePoint(_stp, _edp);
                            var sp = UiMath.CenterArcPoint(_ctp, _stp, _edp, _arcR, false);
                            DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(UiMath.GetLong(c, sp), false), c, sp,
                                                 (str, pt) =>
                                                     {
                                                         // The callback positions the length input: if the
                                                         // proposed point is within 40 pixels of the cursor
                                                         // it moves to 30 pixels above the cursor, e.g. a
                                                         // point (100,100) with the mouse at (110,110), about
                                                         // 14 px away, is shown at (110,80).
                                                         if (UiMath.GetLong(pt, _mouseP) < 40)
                                                             TxtLength(str, new PointF(_mouseP.X, _mouseP.Y - 30));
                                                         else
                                                             TxtLength(str, pt);
                                                     }, ColorString, ColorDrawSign);
                        }
                    }
                    else
                    {
                        // In the other case the endpoints are passed swapped, _edp first, both to
                        // DrawArc and to CenterArcPoint, so the arc and its midpoint are taken in
                        // the opposite direction.
                        DrawUI.DrawArc(e.Graphics, new Pen(ColorProcess), _edp, _stp, _ctp, _arcR, true);
                        if (!_isTargetPointInput)
                        {
                            var c = UiMath.CenterLinePoint(_stp, _edp);
                            var sp = UiMath.CenterArcPoint(_ctp, _edp, _stp, _arcR, false);
                            DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(UiMath.GetLong(c, sp), false), c, sp,
                                                 (str, pt) =>
                                                     {
                                                         if (UiMath.GetLong(pt, _mouseP) < 40)
                                                             TxtLength(str, new PointF(_mouseP.X, _mouseP.Y - 30));
                                                         else
                                                             TxtLength(str, pt);
                                                     }, ColorString, ColorDrawSign);
                        }
                    }
                }
            }
        }

        #endregion

        #region 三点弧3

        /// <summary>
        /// Three-click arc: the first click fixes the start, the second fixes a point the arc
        /// passes through (_edp), and the third fixes the end and stores the part.
        /// </summary>
        private void ArcThree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The pick starts as the cursor, is replaced by the event location, and then by the
            // snap point _attractP when one is set; _attractP is in model coordinates, hence
            // ZoomPoint.
            var tp = _mouseP;
            if (e != null) tp = e.Location;
            if (!_attractP.IsEmpty) tp = ZoomPoint(_attractP);

            if (_isCreate)
            {
                // On the second click a first centre and radius are computed from the start, _edp
                // and the click; ArcThree_MouseMove recomputes them as the cursor moves.
                _ctp = UiMath.PerpendicularIntersectPoint(_stp, _edp, _edp, tp);
                _arcR = (float)UiMath.GetLong(_stp, _ctp);
                // _isLargeArc tells ArcThree_Paint in which order to pass the endpoints, and _tstp
                // holds the moving end.
                _isLargeArc = MouseControls.CatchSLArcSide(tp, _stp, _ctp, _edp, UiMath.IsItLargeArc(_ctp, _stp, tp), _arcR);
                _tstp = tp;
                _isCreate = false;
                _isMove = true;
                StatusBarVisible?.Invoke(msg26);
            }
            else if (_isMove)
            {
                var i = _name++;
                // Commit: if _edp lies on the side CatchSLArcSide reports, the part is stored
                // start→click, otherwise click→start, each time with the large-arc flag computed
                // for that order.
                if (MouseControls.CatchSLArcSide(tp, _stp, _ctp, _edp,
                                                 UiMath.IsItLargeArc(_ctp, _stp, tp), _arcR))
                {
                    var ary = new Parts(i, NotZoomPoint(_stp), NotZoomPoint(tp),
                                        NotZoomPoint(_ctp), _arcR/_zoom,
                                        UiMath.IsItLargeArc(_ctp, _stp, tp));

                    _partsList.Add(i, ary);
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, ary,
                                         DateTime.Now.ToOADate()));
                    _redo.Clear();
                }
                else
                {
                    var ary = new Parts(i, NotZoomPoint(tp), NotZoomPoint(_stp), NotZoomPoint(_ctp),
                                        _arcR/_zoom, UiMath.IsItLargeArc(_ctp, tp, _stp));
                    _partsList.Add(i, ary);
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, ary, DateTime.Now.ToOADate()));
                    _redo.Clear();
                }
                // Both flags are now false, so the next click starts a new arc.
                _isMove = false;
                StatusBarVisible?.Invoke(msg8);
            }
            else
            {
                // First click: all three working points collapse onto the pick, so the rubber-band
                // line starts with zero length.
                _stp = _edp = _ctp = tp;
                _isCreate = true;
                StatusBarVisible?.Invoke(msg28);
            }
        }

        /// <summary>
        /// Unlike MouseDown, this handler uses only _mouseP or the snap point, never e.Location.
        /// </summary>
        private void ArcThree_MouseMove(object sender, MouseEventArgs e)
        {
            var tp = _mouseP;
            if (!_attractP.IsEmpty) tp = ZoomPoint(_attractP);

            if (_isCreate)
            {
                // With _isF8 on, the end is held horizontal or vertical by whichever offset is
                // larger: from _stp (10,10) with the cursor at (50,20), |40| > |10|, so _edp
                // becomes (50,10).
                if (_isF8)
                {
                    _edp.X = Math.Abs(tp.X - _stp.X) > Math.Abs(tp.Y - _stp.Y) ? tp.X : _stp.X;
                    _edp.Y = Math.Abs(tp.X - _stp.X) > Math.Abs(tp.Y - _stp.Y) ? _stp.Y : tp.Y;
                }
                else _edp = tp;
            }
            else if (_isMove)
            {
                // During _isMove, _edp stays fixed as the through-point and the cursor is the
                // tentative end, so centre, radius and side are refreshed on every move.
                _ctp = UiMath.PerpendicularIntersectPoint(_stp, _edp, _edp, tp);
                _arcR = (float)UiMath.GetLong(_stp, _ctp);
                _isLargeArc = MouseControls.CatchSLArcSide(tp, _stp, _ctp, _edp, UiMath.IsItLargeArc(_ctp, _stp, tp), _arcR);
                _tstp = tp;
            }
        }

        /// <summary>
        /// Shows the chord while the through-point is being chosen, then the arc from _stp to the
        /// moving end _tstp, in the order set by _isLargeArc.
        /// </summary>
        private void ArcThree_Paint(object sender, PaintEventArgs e)
        {
            if (_isCreate) e.Graphics.DrawLine(new Pen(ColorProcess), _stp, _edp);
            else if (_isMove)
            {
                if (_isLargeArc)
                    DrawUI.DrawArc(e.Graphics, new Pen(ColorProcess), _stp, _tstp, _ctp, _arcR, true);
                else
                    DrawUI.DrawArc(e.Graphics, new Pen(ColorProcess), _tstp, _stp, _ctp, _arcR, true);
            }
        }

        #endregion

        #region  标注长度4

        /// <summary>
        /// Length dimension in three clicks: first measured point, second measured point, then the
        /// offset at which the dimension line is placed, after which a Signs entry is stored.
        /// </summary>
        private void SignLong_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // onSp is kept in model coordinates: the cursor or event location is converted with
            // NotZoomPoint, while a snap point _attractP is used unchanged.
            var onSp = NotZoomPoint(_mouseP);
            if (e != null) onSp = NotZoomPoint(e.Location);
            if (!_attractP.IsEmpty) onSp = _attractP;

            if (_isCreate)
            {
                // The dimension-line ends come from PerpendicularPoint, using each measured end
                // and the offset pick; SignLong_MouseMove keeps updating them as the cursor moves.
                _tstp = UiMath.PerpendicularPoint(_stp, _edp, _stp, onSp);
                _tedp = UiMath.PerpendicularPoint(_stp, _edp, _edp, onSp);
                StatusBarVisible?.Invoke(msg14);
                _isCreate = false;
                _isMove = true;
            }
            else if (_isMove)
            {
                // The order in s is part of the stored sign: dimension-line start and end,
                // measured start and end, then the dimension-line midpoint, all unzoomed.
                var i = _name++;
                var s = new[]
                            {
                                NotZoomPoint(_tstp),
                                NotZoomPoint(_tedp),
                                NotZoomPoint(_stp),
                                NotZoomPoint(_edp),
                                UiMath.CenterLinePoint(NotZoomPoint(_tstp), NotZoomPoint(_tedp))

                            };
                // The label is the length held in _arcR, which SignLong_MouseMove set to the
                // measured distance divided by _zoom; unlike parts, no undo record is made here.
                _signList.Add(new Signs(i, StaticUnits.FormatUnit(_arcR, false),
                                        SignKind.Length,s));
                StatusBarVisible?.Invoke(msg12);
                _isMove = false;
            }
            else
            {
                // First click: both working points start at the zoomed pick, and a TargetPoint is
                // registered for it, taking its own id from _name before the sign takes the next
                // one.
                _edp = _stp = ZoomPoint(onSp);
                AddTargetPoint(new TargetPoint(_name++, ListIn(_partsList, onSp), onSp));
                StatusBarVisible?.Invoke(msg13);
                _isCreate = true;
            }
        }

        private void SignLong_MouseMove(object sender, MouseEventArgs e)
        {
            var tp = _mouseP;
            if (!_attractP.IsEmpty) tp = ZoomPoint(_attractP);

            if (_isCreate)
            {
                if (_isF8)
                {
                    _edp.X = Math.Abs(tp.X - _stp.X) > Math.Abs(tp.Y - _stp.Y) ? tp.X : _stp.X;
                    _edp.Y = Math.Abs(tp.X - _stp.X) > Math.Abs(tp.Y - _stp.Y) ? _stp.Y : tp.Y;
                }
                else _edp = tp;
                // _arcR is reused to hold the measured length in model units, e.g. a 200-pixel
                // segment at _zoom 2 gives 100, which is what the preview label and the stored
                // sign show.
                _arcR = (float)UiMath.GetLong(_stp, _edp)/_zoom;
            }
            else if (_isMove)
            {
                // In _isMove the measured points stay fixed and only the dimension-line ends
                // follow the cursor.
                _tstp = UiMath.PerpendicularPoint(_stp, _edp, _stp, tp);
                _tedp = UiMath.PerpendicularPoint(_stp, _edp, _edp, tp);
            }
        }

        /// <summary>
        /// While creating, draws an arrowed line between the two picks with the length at its
        /// midpoint; while offsetting, draws extension lines from the measured points to the
        /// dimension line, the arrowed dimension line, and the label at its midpoint.
        /// </summary>
        private void SignLong_Paint(object sender, PaintEventArgs e)
        {
            if (_isCreate)
            {
                DrawUI.UIArrowLine(e.Graphics, new Pen(ColorProcess, 1), _stp, _edp);
                e.Graphics.DrawString(StaticUnits.FormatUnit(_arcR, false), new Font("Tahoma", SignFontSize),
                                      new SolidBrush(ColorProcess), UiMath.CenterLinePoint(_stp, _edp));
            }
            else if (_isMove)
            {
                e.Graphics.DrawLine(new Pen(ColorProcess), _stp, _tstp);
                e.Graphics.DrawLine(new Pen(ColorProcess), _edp, _tedp);
                DrawUI.UIArrowLine(e.Graphics, new Pen(ColorProcess, 1), _tstp, _tedp);
                e.Graphics.DrawString(StaticUnits.FormatUnit(_arcR, false), new Font("Tahoma", SignFontSize),
                                      new SolidBrush(ColorProcess), UiMath.CenterLinePoint(_tstp, _tedp));
            }
        }

        #endregion

        #region 标注角度5

        /// <summary>
        /// Angle dimension: the user picks either one arc, or two straight edges (lines or polyline
        /// segments); that sets _isCreate, and the next click stores the Signs entry.
        /// </summary>
        private void SignAngle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            var onsp = _mouseP;
            if (e != null) onsp = e.Location;
            if (_isCreate)
            {
                //存到s里
                var i = _name++;
                // s[0] and s[1] are the arc ends, s[2] and s[3] the _tstp/_tedp copies, s[4] the
                // arc midpoint, s[5] the centre and s[6] the unzoomed radius in both X and Y.
                var s = new PointF[7];
                // If the cursor is on the side CatchSLArcSide reports, the sign runs start→end,
                // otherwise end→start; the text is ArcAngle for that same order with two decimals
                // and a degree sign, e.g. 90.00°.
                if (MouseControls.CatchSLArcSide(_edp, _stp, _ctp, _mouseP,
                                                 UiMath.IsItLargeArc(_ctp, _stp, _edp), _arcR))
                {
                    s[0] = NotZoomPoint(_stp);
                    s[1] = NotZoomPoint(_edp);
                    s[2] = NotZoomPoint(_tstp);
                    s[3] = NotZoomPoint(_tedp);
                    s[4] = NotZoomPoint(UiMath.CenterArcPoint(_ctp, _stp, _edp, _arcR, _isArc));
                    s[5] = NotZoomPoint(_ctp);
                    s[6] = new PointF(_arcR/_zoom, _arcR/_zoom);
                    _signList.Add(new Signs(i, string.Format("{0:F2}°", UiMath.ArcAngle(_ctp, _stp, _edp, _isArc)),
                                            SignKind.Angle, s));
                }
                else
                {
                    s[0] = NotZoomPoint(_edp);
                    s[1] = NotZoomPoint(_stp);
                    s[2] = NotZoomPoint(_tedp);
                    s[3] = NotZoomPoint(_tstp);
                    s[4] = NotZoomPoint(UiMath.CenterArcPoint(_ctp, _edp, _stp, _arcR, _isArc));
                    s[5] = NotZoomPoint(_ctp);
                    s[6] = new PointF(_arcR/_zoom, _arcR/_zoom);
                    _signList.Add(new Signs(i, string.Format("{0:F2}°", UiMath.ArcAngle(_ctp, _edp, _stp, _isArc)),
                                            SignKind.Angle, s));
                }
                // Clearing _isArc and _isCreate returns the tool to picking; _sac is already back
                // at -1 on both the arc path and the two-edge path.
                _isArc = false;
                _isCreate = false;
                StatusBarVisible?.Invoke(msg15);
            }
            else
            {
                // _sac[0] < 0 means no edge is picked yet; _sac holds the first edge's part key
                // and, for a polyline, the index of its segment's end vertex, or -1.
                if (_sac[0] < 0)
                {
                    Action action = null;
                    // A candidate must be within _band of the cursor and closer than the best so
                    // far, which starts at Band; only the action of the nearest hit is kept and
                    // run after the loop, so overlapping parts resolve to the closest one.
                    var maxDist = Band;
                    float tempDist = 0;
                    foreach (var k in _partsList)
                        switch (k.Value.PartsKind)
                        {
                            case Kind.Line:
                                if (_band >
                                    (tempDist = MouseControls.CatchLineDist(ZoomPoint(k.Value.Stp),
                                                                            ZoomPoint(k.Value.Edp), _mouseP, _band)))
                                {
                                    
                                    if (tempDist < maxDist)
                                    {
                                        maxDist = tempDist;
                                        var key = k.Key;
                                        // A line records only its key and the snapped pick as
                                        // _stp, because the angle still needs a second edge.
                                        action = () =>
                                                     {
                                                         _sac[0] = key;
                                                         _stp = ZoomPoint(_attractP);
                                                         StatusBarVisible?.Invoke(msg16);
                                                     };
                                    }
                                }
                                break;
                            case Kind.Arc:
                                if (_band >
                                    (tempDist = MouseControls.CatchSLArcDist(ZoomPoint(k.Value.Edp),
                                                                             ZoomPoint(k.Value.Stp),
                                                                             ZoomPoint(k.Value.Ctp), _mouseP, k.Value.IsLagArc,
                                                                             k.Value.R * _zoom, _band)))
                                {
                                    if (tempDist < maxDist)
                                    {
                                        maxDist = tempDist;
                                        var key = k.Key;
                                        // An arc defines the angle on its own: its ends, centre,
                                        // radius and large-arc flag are copied in zoomed form, and
                                        // the tool goes straight to _isCreate.
                                        action = () =>
                                        {
                                            _stp = _tstp = ZoomPoint(_partsList[key].Stp);
                                            _ctp = ZoomPoint((_partsList[key].Ctp));
                                            _edp = _tedp = ZoomPoint(_partsList[key].Edp);
                                            _arcR = _partsList[key].R*_zoom;
                                            _isArc = _partsList[key].IsLagArc;
                                            _isCreate = true;
                                            StatusBarVisible?.Invoke(msg14);
                                        };
                                    }
                                }
                                break;
                            case Kind.Polyline:
                                var ary = k.Value.Points;
                                // Each polyline segment i-1→i is tested; j copies i so the closure
                                // keeps this segment's index rather than the loop variable's final
                                // value.
                                for (var i = 1; i < ary.Length; i++)
                                    if (_band >
                                        (tempDist = MouseControls.CatchLineDist(ZoomPoint(ary[i - 1]),
                                                                                ZoomPoint(ary[i]), _mouseP, _band)))
                                    {
                                        if (tempDist < maxDist)
                                        {
                                            maxDist = tempDist;
                                            var key = k.Key;
                                            var j = i;
                                            action = () =>
                                                         {
                                                             _sac[0] = key;
                                                             _sac[1] = j;
                                                             _stp = ZoomPoint(_attractP);
                                                             StatusBarVisible?.Invoke(msg16);
                                                         };
                                        }
                                    }
                                break;
                        }
                    action?.Invoke();
                }
                else
                {
                    Action action = null;
                    var maxDist = Band;
                    float tempDist = 0;
                    foreach (var k in _partsList)
                    {
                        // The already-picked part is skipped unless it is a polyline, so another
                        // segment of the same polyline can still be chosen; arcs have no case here
                        // and are ignored.
                        if (k.Key == _sac[0] && k.Value.PartsKind != Kind.Polyline) continue;
                        switch (k.Value.PartsKind)
                        {
                            case Kind.Line:
                                if (_band >
                                    (tempDist = MouseControls.CatchLineDist(ZoomPoint(k.Value.Stp),
                                                                            ZoomPoint(k.Value.Edp), _mouseP, _band)))
                                {
                                    if (tempDist < maxDist)
                                    {
                                        maxDist = tempDist;
                                        var key = k.Key;
                                        action = () =>
                                                     {
                                                         if (_sac[1] < 0)
                                                         {
                                                             // Equal slopes from LineK mean parallel edges; the
                                                             // action then returns early and leaves _sac set, so
                                                             // the user can pick a different second edge.
                                                             if (
                                                                 UiMath.LineK(_partsList[_sac[0]].Stp,
                                                                              _partsList[_sac[0]].Edp) ==
                                                                 UiMath.LineK(_partsList[key].Stp,
                                                                              _partsList[key].Edp)) return;

                                                             // The angle's vertex is the intersection of the two
                                                             // edges, computed in model coordinates and then
                                                             // zoomed.
                                                             _ctp =
                                                                 ZoomPoint(
                                                                     UiMath.LineIntersectPoint(_partsList[_sac[0]].Stp,
                                                                                               _partsList[_sac[0]].Edp,
                                                                                               _partsList[key].Stp,
                                                                                               _partsList[key].Edp));
                                                         }
                                                         else
                                                         {
                                                             // _sac[1] is the end-vertex index, so the first edge
                                                             // is the segment Points[j-1]→Points[j].
                                                             int j = _sac[1];
                                                             if (
                                                                 UiMath.LineK(_partsList[_sac[0]].Points[j - 1],
                                                                              _partsList[_sac[0]].Points[j]) ==
                                                                 UiMath.LineK(_partsList[key].Stp,
                                                                              _partsList[key].Edp)) return;

												             _ctp = ZoomPoint(UiMath.LineIntersectPoint( _partsList[_sac[0]].Points[j - 1], _partsList[_sac[0]].Points[j], _partsList[key].Stp, _partsList[key].Edp));
                                                         }
                                                         // The second pick becomes the end and sets the
                                                         // radius; _stp, still the first pick, is passed with
                                                         // _ctp and _arcR through ExtensionRadiusPoint to
                                                         // give the start.
                                                         _edp = _tedp = ZoomPoint(_attractP);
                                                         _arcR = (float) UiMath.GetLong(_edp, _ctp); ;
                                                         _stp =
                                                             _tstp =
                                                             UiMath.ExtensionRadiusPoint(_ctp, _stp, _arcR);
                                                         // _sac is reset for the next angle, and _isCreate
                                                         // lets the next click store the sign.
                                                         _sac = new[] { -1, -1 };
                                                         _isCreate = true;
                                                         StatusBarVisible?.Invoke(msg14);
                                                     };
                                    }
                                }
                                break;
                            case Kind.Polyline:
                                var ary = k.Value.Points;
                                for (var i = 1; i < ary.Length; i++)
                                    if (_band >
                                        (tempDist = MouseControls.CatchLineDist(ZoomPoint(ary[i - 1]),
                                                                                ZoomPoint(ary[i]), _mouseP, _band)))
                                    {
                                        if (tempDist < maxDist)
                                        {
                                            maxDist = tempDist;
                                            // For polyline segments the segment's end points
                                            // themselves are captured in model coordinates, not
                                            // the part key, because the intersection needs only
                                            // the segment.
                                            var st = ary[i - 1];
                                            var ed = ary[i];
                                            action = () =>
                                                         {
                                                             if (_sac[1] < 0)
                                                             {
                                                                 if (
                                                                     UiMath.LineK(_partsList[_sac[0]].Stp,
                                                                                  _partsList[_sac[0]].Edp) ==
                                                                     UiMath.LineK(st, ed)) return;
                                                                 _ctp =
                                                                     ZoomPoint(
                                                                         UiMath.LineIntersectPoint(
                                                                             _partsList[_sac[0]].Stp,
                                                                             _partsList[_sac[0]].Edp, st, ed));
                                                             }
                                                             else
                                                             {
                                                                 int j = Convert.ToInt32(_sac[1]);
                                                                 if (
                                                                     UiMath.LineK(_partsList[_sac[0]].Points[j - 1],
                                                                                  _partsList[_sac[0]].Points[j]) ==
                                                                     UiMath.LineK(st, ed)) return;
                                                                 _ctp =
                                                                     ZoomPoint(
                                                                         UiMath.LineIntersectPoint(
                                                                             _partsList[_sac[0]].Points[j-1],
                                                                             _partsList[_sac[0]].Points[j], st, ed));
                                                             }
                                                             _edp = _tedp = ZoomPoint(_attractP);
                                                             _arcR = (float) UiMath.GetLong(_edp, _ctp);
                                                             _stp =
                                                                 _tstp =
                                                                 UiMath.ExtensionRadiusPoint(_ctp,_stp,
                                                                                                            _arcR);
                                                             _sac = new[] { -1, -1 };
                                                             _isCreate = true;
                                                             StatusBarVisible?.Invoke(msg14);
                                                         };
                                        }
                                    }
                                break;
                        }
                    }
                    action?.Invoke();
                }
            }
        }

        #endregion
    }
}
