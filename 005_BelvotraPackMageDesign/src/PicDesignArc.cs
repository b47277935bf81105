/*
 * Completes the arc tool on the drawing surface as a chain of MouseDown handlers that share their
 * state in fields (_sac, _stp, _edp, _ctp, _tagl, _arcR). MakeArc_MouseDown2 takes the second
 * line. Parallel lines are joined at once by a half-circle. Otherwise the corner where the lines
 * meet is found, and the tool waits for either a third line (MakeArc_MouseDown3) or a typed radius
 * (MakeArcKeyUp, reached through EnterLength). Each finishing path trims or extends the picked
 * lines to the arc's ends, adds the arc as a new part, logs every change in _undo under one
 * timestamp, clears _redo and rewires MouseDown back to MakeArc_MouseDown1. MakeArc_Paint
 * highlights the picked lines and shows the radius prompt in the meantime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.ExtendMethod;


namespace Belvotra.PackMage.Design
{
    public partial class PicDesign
    {
        /// <summary>
        /// 弧線繪畫 指定直線 選択直線在指定直線上找指定直線和選択直線的交點 指定
        /// </summary>
        private void MakeArc_MouseDown2(object sender, MouseEventArgs e)
        {
            // Only the left button picks; any other button leaves the tool state untouched.
            if (e.Button != MouseButtons.Left) return;

            float d;                                //マウスクリックした座標と最近傍の線の距離 PointFLine
            Action lam = null;
            // m keeps the smallest distance found so far, so starting it at Band means a line must
            // come nearer than that to win, besides passing the _band test below.
            float m = d = Band;//添加&栓棒線端点に吸着

            // Each candidate that beats the current best replaces lam, so after the loop lam holds
            // the work for the nearest line only.
            foreach (var i in _partsList)
            {
                // The line picked by the first click (_sac[0]) cannot be paired with itself.
                if (i.Key == _sac[0])
                    continue;
                // Only Kind.Line parts are candidates; every other kind goes straight to the next
                // entry.
                switch (i.Value.PartsKind)
                {
                    case Kind.Line:     //ケツのボタンに吸着しない 
                        break;
                    default:
                        continue;
                }

                // CatchLineDist measures the snapped mouse point _attractP against the segment,
                // and the result must be under _band to count.
                if (_band > (d = MouseControls.CatchLineDist(i.Value.Stp, i.Value.Edp, _attractP, _band)))//添加&栓棒線端点に吸着
                {
                    if (d < m)
                    {
                        m = d;
                        // The lambda captures key, the nearest line known at this point, and uses
                        // it only when lam runs after the loop.
                        var key = i.Key;
                        lam = () =>
                        {
                            // If the lines are not parallel, their intersection becomes the corner
                            // _ctp. Parallel lines that are not collinear take the half-circle
                            // branch instead, and a collinear pick is ignored.
                            if (!UiMath.LineK(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp).Equals2(UiMath.LineK(_partsList[key].Stp, _partsList[key].Edp), 0.0001f))
                                _ctp =
                                    (AttractPoint)
                                        UiMath.LineIntersectPoint(_partsList[_sac[0]].Stp,
                                            _partsList[ _sac[0] ].Edp,
                                            _partsList[key].Stp,
                                            _partsList[key].Edp);

                            else if (!MouseControls.CatchLine(_partsList[key].Stp, _partsList[key].Edp, _partsList[_sac[0]].Stp, 0.0001f))
                            {
                                // For parallel lines, the distance from the first line's Stp to
                                // the second line is their gap, and rr is half of it. A gap of 20
                                // gives rr 10, so the centre sits 10 off the chosen end and the
                                // far end sits 20 off, on the second line.
                                float rr = UiMath.LengthPointLine(_partsList[_sac[0]].Stp, _partsList[key].Stp, _partsList[key].Edp) / 2.0f;
                                // Every undo entry written by this operation carries this same ts
                                // value.
                                double ts = DateTime.Now.ToOADate();
                                // The second line is recorded now because the half-circle is
                                // finished within this click.
                                _sac[1] = key;

                                // IsCloseToFirst decides whether the half-circle hangs off the
                                // first line's Stp end (this branch) or its Edp end (else branch).
                                if (UiMath.IsCloseToFirst(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp, _stp))
                                {
                                    // The ArcAngle result, compared with 180, sets the side flag
                                    // (false here, true in the else branch) passed to both
                                    // perpendicular offsets.
                                    if (UiMath.ArcAngle(_partsList[_sac[0]].Edp, _partsList[_sac[0]].Stp, _partsList[_sac[1]].Edp, false) > 180.0f)
                                    {
                                        // The centre is rr from the line end, perpendicular to the
                                        // first line; the other arc end is twice rr away on the
                                        // same perpendicular.
                                        _ctp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Stp, rr, false);
                                        _stp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Stp, rr * 2.0f, false);
                                        // Here _edp is the first line's end and _stp the point on
                                        // the second line; the other side swaps these roles.
                                        _edp = (AttractPoint)_partsList[_sac[0]].Stp;

                                        // The second line's old state is logged as a Delete. Then
                                        // its end nearer the new arc point is moved onto that
                                        // point, and the new state is logged as a Paste.
                                        _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                                        var v = _partsList[_sac[1]];
                                        if (UiMath.IsCloseToFirst(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _stp)) v.Stp = _stp;
                                        else v.Edp = _stp;

                                        // v is written back into _partsList, so the edit is stored
                                        // whether Parts is a value or a reference type.
                                        _partsList[_sac[1]] = v;
                                        _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                                    }
                                    else
                                    {
                                        // Mirror of the branch above: the offsets go to the other
                                        // side, so _stp and _edp exchange roles.
                                        _ctp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Stp, rr, true);
                                        _edp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Stp, rr * 2.0f, true);
                                        _stp = (AttractPoint)_partsList[_sac[0]].Stp;

                                        _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                                        var v = _partsList[_sac[1]];
                                        if (UiMath.IsCloseToFirst(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _edp)) v.Stp = _edp;
                                        else v.Edp = _edp;

                                        _partsList[_sac[1]] = v;
                                        _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                                    }
                                }
                                else
                                {
                                    // Same two sides as above, but anchored at the first line's
                                    // Edp end.
                                    if (UiMath.ArcAngle(_partsList[_sac[0]].Edp, _partsList[_sac[0]].Stp, _partsList[_sac[1]].Edp, false) > 180.0f)
                                    {
                                        _ctp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Edp, rr, false);
                                        _edp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Edp, rr * 2.0f, false);
                                        _stp = (AttractPoint)_partsList[_sac[0]].Edp;

                                        _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                                        var v = _partsList[_sac[1]];
                                        if (UiMath.IsCloseToFirst(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _edp)) v.Stp = _edp;
                                        else v.Edp = _edp;

                                        _partsList[_sac[1]] = v;
                                        _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                                    }
                                    else
                                    {
                                        _ctp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Edp, rr, true);
                                        _stp =
                                            (AttractPoint)
                                                UiMath.LengthPerpendicularPoint(_partsList[_sac[0]].Stp,
                                                    _partsList[_sac[0]].Edp, _partsList[_sac[0]].Edp, rr * 2.0f, true);
                                        _edp = (AttractPoint)_partsList[_sac[0]].Edp;

                                        _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                                        var v = _partsList[_sac[1]];
                                        if (UiMath.IsCloseToFirst(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _stp)) v.Stp = _stp;
                                        else v.Edp = _stp;

                                        _partsList[_sac[1]] = v;
                                        _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                                    }
                                }

                                // A half-circle is flagged large without testing, unlike the
                                // IsItLargeArc check used by the other finishing paths.
                                _isLargeArc = true;
                                int jk;
                                // jk takes the current _name as the new part's key and _name moves
                                // on, so the next part gets the next key.
                                _partsList.Add(jk = _name++,
                                    new Parts(jk, _stp, _edp, _ctp, rr, _isLargeArc));
                                // The arc is logged as a Paste with a separate Parts instance
                                // built from the same values.
                                _undo.Add(new OpsCAD(EOperationCAD.Paste, new Parts(jk, _stp, _edp, _ctp, rr, _isLargeArc), ts));

                                // A new edit is recorded, so the redo history is emptied.
                                _redo.Clear();
                                // Removing MakeArc_MouseDown1 before adding it back keeps it
                                // subscribed exactly once, whatever the handler list held.
                                MouseDown -= MakeArc_MouseDown2;
                                MouseDown -= MakeArc_MouseDown1;
                                MouseDown += MakeArc_MouseDown1;
                                // msg9 is shown only when something is attached to
                                // StatusBarVisible.
                                if (StatusBarVisible != null) StatusBarVisible(msg9);

                                _pickedList.Clear();
                                // -1 in both slots marks that no line is picked, ready for the
                                // next arc.
                                _sac = new[] { -1, -1 };
                                Invalidate();
                                return;
                            }

                            else
                                return;

                            // Non-parallel case: _ctp is now the corner where the two lines meet,
                            // and the second line joins the highlighted picks.
                            _pickedList.Add(key);
                            _sac[1] = key;

                            // _arcR, the distance from the corner to the clicked point on the
                            // second line, becomes the provisional distance of both arc ends from
                            // the corner, and _stp is moved along its direction from _ctp to that
                            // distance.
                            _arcR = (float)UiMath.GetLong(_attractP, _ctp);
                            _edp = _attractP;
                            _stp = (AttractPoint)UiMath.ExtensionRadiusPoint(_ctp, _stp, _arcR);
                            // Both branches leave _tagl equal to ArcAngle(_ctp, _edp, _stp). The
                            // first branch recomputes it with the ends reversed. The second swaps
                            // the ends and the two _sac slots, so the existing value already
                            // matches and the line holding _stp stays in _sac[0].
                            _tagl = UiMath.ArcAngle(_ctp, _stp, _edp, false);
                            if (_tagl > 180.0f)
                                _tagl = UiMath.ArcAngle(_ctp, _edp, _stp, false);
                            else
                            {
                                _edp = _stp;
                                _stp = _attractP;
                                _sac[1] = _sac[0];
                                _sac[0] = key;
                            }
                            // _tagl becomes half the angle between the lines. It is the half-angle
                            // used by the tangent and sine in MakeArcKeyUp and by the bisector at
                            // the corner in MakeArc_MouseDown3.
                            _tagl /= 2.0f;

                            // The next click goes to MakeArc_MouseDown3; removing it before adding
                            // it keeps a single subscription.
                            MouseDown -= MakeArc_MouseDown2;
                            MouseDown -= MakeArc_MouseDown3;
                            MouseDown += MakeArc_MouseDown3;
                            // _isLine makes MakeArc_Paint show the radius prompt, and EnterLength
                            // routes a typed value to MakeArcKeyUp.
                            _isLine = true;
                            EnterLength = MakeArcKeyUp;
                            if (StatusBarVisible != null) StatusBarVisible(msg11);
                        };
                    }
                }
            }

            // The chosen action runs only after the loop, so _partsList is not changed while it is
            // being enumerated; with no line in reach, nothing changes.
            if (lam != null) lam();
            Invalidate();
        }

        /// <summary>
        /// 弧線繪畫 指定直線 選択直線 定本直線 
        /// おおきさ選択
        /// </summary>
        void MakeArc_MouseDown3(object sender, MouseEventArgs e)
        {
            // Only the left button picks the third line.
            if (e.Button != MouseButtons.Left) return;
            float d;
            Action lam = null;
            // Same nearest-line search as in MakeArc_MouseDown2, now picking a third line that the
            // arc must touch.
            float m = d = Band;//添加&栓棒線端点に吸着
            foreach (var i in _partsList)
            {
                // Only _sac[0] is skipped here. Picking _sac[1] is rejected inside the action by
                // the parallel test, because a line is parallel to itself.
                if (i.Key == _sac[0])
                    continue;
                switch (i.Value.PartsKind)
                {
                    case Kind.Line:     //ケツのボタンに吸着しない 
                        break;
                    default:
                        continue;
                }

                if (_band > (d = MouseControls.CatchLineDist(i.Value.Stp, i.Value.Edp, _attractP, _band)))//添加&栓棒線端点に吸着
                {
                    if (d < m)
                    {
                        m = d;
                        var key = i.Key;
                        lam = () =>
                        {
                            // A third line parallel to either picked line cannot form a corner
                            // with it, so the pick is ignored (0.0001 slope tolerance).
                            if (UiMath.LineK(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp).Equals2(UiMath.LineK(_partsList[key].Stp, _partsList[key].Edp), 0.0001f)
                                || UiMath.LineK(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp).Equals2(UiMath.LineK(_partsList[key].Stp, _partsList[key].Edp), 0.0001f))
                                return;

                            // A and B are where the third line meets the second (_sac[1]) and
                            // first (_sac[0]) lines; with the corner _ctp they form a triangle.
                            var temp1 = UiMath.LineIntersectPoint(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _partsList[key].Stp, _partsList[key].Edp);//A

                            var temp2 = UiMath.LineIntersectPoint(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp, _partsList[key].Stp, _partsList[key].Edp);//B

                            // tagl1 is the angle at A from _edp to B; when it is above 180, the
                            // pick is ignored.
                            var tagl1 = UiMath.ArcAngle(temp1, _edp, temp2, false);
                            if (tagl1 > 180.0f)
                                return;

                            //円弧の中心座標線分の角度
                            float cpa = UiMath.PointAngle(_ctp, _edp);
                            // 円弧線分の始線から動線へ引いた線分までの角度Aと、円弧線分の始線から指定線分に引いた線分までの角度Bを２分する線分の角度
                            // Bのほうが＞になるようにしておくつもり
                            float atanl1 = (float)(-Math.Tan(UiMath.ConvertToRadian(_tagl + cpa))); 
                            // atanl1 is the slope of the bisector at _ctp (direction cpa turned by
                            // the half-angle _tagl). atanl2 is the slope of the bisector at A,
                            // using cpa there too since A, _ctp and _edp all lie on the second
                            // line.
                            float atanl2 = (float)(-Math.Tan(UiMath.ConvertToRadian(tagl1 / 2.0f + cpa))); 
                            // temp3 lies on both bisectors, so it is equally far from all three
                            // lines and becomes the centre of the arc touching them.
                            var temp3 = UiMath.LineIntersectPoint(atanl1, _ctp, atanl2, temp1);

                            // The point ExtensionLinePoint derives from temp3 on the third line
                            // must fall within that segment; otherwise the pick is ignored and
                            // nothing is logged.
                            if (!LineIntersect.OnSegmentRect(_partsList[key].Stp,
                                    _partsList[key].Edp, UiMath.ExtensionLinePoint(_partsList[key].Stp, _partsList[key].Edp, temp3)))
                                return;

                            double ts = DateTime.Now.ToOADate();
                            // _stp and _edp move to the points ExtensionLinePoint derives from
                            // temp3 on the lines from _ctp through their old positions; these
                            // become the arc's ends.
                            _stp =
                            (AttractPoint)
                                UiMath.ExtensionLinePoint(_ctp, _stp, temp3);
                            _edp =
                            (AttractPoint)
                                UiMath.ExtensionLinePoint(_ctp, _edp, temp3);

                            // r is the distance from temp3 to the line through _ctp and _edp. It
                            // is measured against the line through _stp instead when _ctp and _edp
                            // share an X, that is, when that line is vertical.
                            float r = 1.0f;
                            //半径を定義
                            if (!(_ctp.X == _edp.X))
                                r = UiMath.LengthPointLine(temp3, _ctp, _edp);
                            else
                                r = UiMath.LengthPointLine(temp3, _ctp, _stp);


                            // When the corner lies on the first line's segment, the end on the
                            // corner's side (found by testing Stp to _stp) is cut back to _stp.
                            // Otherwise the line is extended by moving its end nearer the corner
                            // to _stp.
                            if (MouseControls.CatchLine(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp,
                                _ctp, 0.0001f))
                            {
                                _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[0]].NewParts(), ts));
                                var v = _partsList[_sac[0]];
                                if (MouseControls.CatchLine(_partsList[_sac[0]].Stp, _stp, _ctp, 0.0001f)) v.Stp = _stp;
                                else v.Edp = _stp;

                                _partsList[_sac[0]] = v;
                                _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                            }
                            else
                            {
                                _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[0]].NewParts(), ts));
                                var v = _partsList[_sac[0]];
                                if (UiMath.IsCloseToFirst(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp, _ctp)) v.Stp = _stp;
                                else v.Edp = _stp;

                                _partsList[_sac[0]] = v;
                                _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                            }
                            // The same trim-or-extend rule applies to the second line, with _edp
                            // as the new end.
                            if (MouseControls.CatchLine(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _ctp, 0.0001f))
                            {
                                _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                                var v = _partsList[_sac[1]];
                                if (MouseControls.CatchLine(_partsList[_sac[1]].Stp, _edp, _ctp,
                                        0.0001f)) v.Stp = _edp;
                                else v.Edp = _edp;

                                _partsList[_sac[1]] = v;
                                _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                            }
                            else
                            {
                                _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                                var v = _partsList[_sac[1]];
                                if (UiMath.IsCloseToFirst(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _ctp)) v.Stp = _edp;
                                else v.Edp = _edp; 

                                _partsList[_sac[1]] = v;
                                _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                            }

                            // _ctp is replaced by the centre only now, because every trimming test
                            // above needs the corner.
                            _ctp = (AttractPoint)temp3;
                            // Unlike the half-circle, the large-arc flag here is worked out from
                            // the centre and the two ends.
                            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
                            int jk;
                            _partsList.Add(jk = _name++,
                                new Parts(jk, _stp, _edp, _ctp, r, _isLargeArc));
                            _undo.Add(new OpsCAD(EOperationCAD.Paste, new Parts(jk, _stp, _edp, _ctp, r, _isLargeArc), ts));
                            _redo.Clear();
                            // Ends the radius prompt, so MakeArc_Paint stops drawing it and typed
                            // values no longer reach MakeArcKeyUp.
                            _isLine = false;
                            EnterLength = null;
                            MouseDown -= MakeArc_MouseDown3;
                            MouseDown -= MakeArc_MouseDown1;
                            MouseDown += MakeArc_MouseDown1;
                            if (StatusBarVisible != null)
                                StatusBarVisible(msg9);
                             _pickedList.Clear();
                            _sac = new[] { -1, -1 };
                        };
                    }
                }
            }

            if (lam != null) lam();
            // The length input is cleared after every third click, even when no line was in reach
            // and nothing was added.
            if (TxtLength != null) TxtLength("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// 弧線入力 長さ入力
        /// </summary>
        void MakeArcKeyUp(float _enterValue)
        {
            // A non-zero value is taken as the arc's radius; zero instead joins the two lines at a
            // sharp corner.
            if (_enterValue != 0.0f)
            {
                double ts = DateTime.Now.ToOADate();

                // With half-angle _tagl, the ends lie value/tan(_tagl) from the corner and the
                // centre lies value/sin(_tagl) from it. For lines at 90 degrees, _tagl is 45, so a
                // radius of 10 gives _arcR 10 and r about 14.14.
                _arcR = (float)(_enterValue / Math.Tan(UiMath.ConvertToRadian(_tagl)));
                float r = (float)(_enterValue / Math.Sin(UiMath.ConvertToRadian(_tagl)));
                // Both ends slide along their directions from the corner to distance _arcR,
                // replacing the provisional distance set in MakeArc_MouseDown2.
                _stp = (AttractPoint)UiMath.ExtensionRadiusPoint(_ctp, _stp, _arcR);
                _edp = (AttractPoint)UiMath.ExtensionRadiusPoint(_ctp, _edp, _arcR);


                // Trimming follows the same rules as in MakeArc_MouseDown3: cut back when the
                // corner lies on the segment, otherwise extend the end nearer the corner.
                if (MouseControls.CatchLine(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp,
                    _ctp, 0.0001f))
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[0]].NewParts(), ts));
                    Parts v = _partsList[_sac[0]];
                    if (MouseControls.CatchLine(_partsList[_sac[0]].Stp, _stp, _ctp, 0.0001f)) v.Stp = _stp;
                    else v.Edp = _stp;

                    _partsList[_sac[0]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }
                else
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[0]].NewParts(), ts));
                    Parts v = _partsList[_sac[0]];
                    if (UiMath.IsCloseToFirst(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp, _ctp)) v.Stp = _stp;
                    else v.Edp = _stp;

                    _partsList[_sac[0]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }
                if (MouseControls.CatchLine(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _ctp, 0.0001f))
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                    Parts v = _partsList[_sac[1]];
                    if (MouseControls.CatchLine(_partsList[_sac[1]].Stp, _edp, _ctp,
                            0.0001f)) v.Stp = _edp;
                    else v.Edp = _edp;

                    _partsList[_sac[1]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }
                else
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                    Parts v = _partsList[_sac[1]];
                    if (UiMath.IsCloseToFirst(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _ctp)) v.Stp = _edp;
                    else v.Edp = _edp;

                    _partsList[_sac[1]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }


                // CenterArcPoint derives the centre from the corner, the two ends and distance r,
                // so it must run before _ctp is overwritten.
                _ctp = (AttractPoint)UiMath.CenterArcPoint(_ctp, _edp, _stp, r, false);
                _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
                int jk;
                // The typed value itself is stored as the arc's radius.
                _partsList.Add(jk = _name++,
                    new Parts(jk, _stp, _edp, _ctp, _enterValue, _isLargeArc));
                _undo.Add(new OpsCAD(EOperationCAD.Paste, new Parts(jk, _stp, _edp, _ctp, _enterValue, _isLargeArc), ts));
                _redo.Clear();
            }
            else
            {
                // Zero radius: both lines are trimmed or extended so they meet exactly at the
                // corner _ctp, and no arc part is added.
                double ts = DateTime.Now.ToOADate();
                if (MouseControls.CatchLine(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp,
                    _ctp, 0.0001f))
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[0]].NewParts(), ts));
                    var v = _partsList[_sac[0]];
                    if (MouseControls.CatchLine(_partsList[_sac[0]].Stp, _stp, _ctp, 0.0001f)) v.Stp = _ctp;
                    else v.Edp = _ctp;

                    _partsList[_sac[0]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }
                else
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[0]].NewParts(), ts));
                    var v = _partsList[_sac[0]];
                    if (UiMath.IsCloseToFirst(_partsList[_sac[0]].Stp, _partsList[_sac[0]].Edp, _ctp)) v.Stp = _ctp;
                    else v.Edp = _ctp;

                    _partsList[_sac[0]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }
                // Same corner rule for the second line; CatchLine against Stp to _edp picks which
                // end moves to _ctp.
                if (MouseControls.CatchLine(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _ctp, 0.0001f))
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                    var v = _partsList[_sac[1]];
                    if (MouseControls.CatchLine(_partsList[_sac[1]].Stp, _edp, _ctp,
                            0.0001f)) v.Stp = _ctp;
                    else v.Edp = _ctp;

                    _partsList[_sac[1]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }
                else
                {
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_sac[1]].NewParts(), ts));
                    var v = _partsList[_sac[1]];
                    if (UiMath.IsCloseToFirst(_partsList[_sac[1]].Stp, _partsList[_sac[1]].Edp, _ctp)) v.Stp = _ctp;
                    else v.Edp = _ctp;

                    _partsList[_sac[1]] = v;
                    _undo.Add(new OpsCAD(EOperationCAD.Paste, v.NewParts(), ts));
                }
            }

            // Both outcomes leave the tool ready for a new arc: prompt off, clicks back to
            // MakeArc_MouseDown1, picks and _sac cleared.
            _isLine = false;
            EnterLength = null;
            MouseDown -= MakeArc_MouseDown3;
            MouseDown -= MakeArc_MouseDown1;
            MouseDown += MakeArc_MouseDown1;
            if (StatusBarVisible != null) StatusBarVisible(msg9);
            if (TxtLength != null) TxtLength("", PointF.Empty);
            _pickedList.Clear();
            _sac = new[] { -1, -1 };
            Invalidate();
        }

        /// <summary>
        /// アーク曲線 画面再描画 ピックアップした線を選択色で描画
        /// </summary>
        void MakeArc_Paint(object sender, PaintEventArgs e)
        {
            // Each picked key is drawn in ColorSelect through ZoomPoint so it follows the current
            // zoom; keys no longer in _partsList are skipped.
            for (int i = 0; i < _pickedList.Count; i++)
            {
                if (!_partsList.ContainsKey(_pickedList[i])) continue;
                switch (_partsList[_pickedList[i]].PartsKind)
                {
                    case Kind.Line:
                        DrawParts.DrawLine(e.Graphics, _partsList[_pickedList[i]], ColorSelect,
                            (PointF pt) => ZoomPoint(pt));
                        break;
                    // Arc parts are drawn as a polyline of points here, not through an arc call.
                    case Kind.Arc://弧にはならないが
                        DrawParts.DrawPolyline(e.Graphics, _partsList[_pickedList[i]], ColorSelect,
                            (PointF[] pt) => ZoomPoint(pt));
                        break;
                }
            }

            // While a radius can be typed and no target point is being entered, an R: label is
            // drawn beside the mouse, and TxtLength places the input 80 units to its right,
            // showing 0.
            if (_isLine && !_isTargetPointInput)
            {
                TestClass.DrawString(e.Graphics, "      R:", new PointF(_mouseP.X, _mouseP.Y - 7f), ColorString);
                TxtLength(@"0", new PointF(_mouseP.X + 80, _mouseP.Y));
            }

        }
    }
}
