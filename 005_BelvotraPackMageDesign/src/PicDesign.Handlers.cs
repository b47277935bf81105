/*
 * Provides the mouse and paint handlers for circles, three-click arcs, the second step of
 * trimming, the first step of filleting, mirroring, rotation and main-face naming, plus helpers
 * they share. The handlers keep their progress in shared fields. _isCreate and _isMove mark which
 * click comes next, _stp, _edp and _ctp hold screen points, and _mouseP supplies the pointer
 * position during moves. Clicked points are snapped on screen, then converted with NotZoomPoint or
 * divided by _zoom before AddParts or a direct write to _partsList. Most hit tests go the other
 * way: stored geometry is zoomed and compared against Band. Each edit stamps its changes with one
 * DateTime.Now.ToOADate value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Design
{
    // 画圆、两点弧、切边第二步、倒角第一步、镜射、旋转、选主面的处理和几个小工具方法
    public partial class PicDesign
    {
        #region 小工具
        private float PointsDist(PointF p1, PointF p2)
        {
            return UiMath.GetLong(p1, p2);
        }

        /// <summary>
        /// 经过点pt的零件编号
        /// </summary>
        private List<int> ListIn(Dictionary<int, Parts> parts, PointF pt)
        {
            // The tolerance is fixed at 0.001, and pt is compared with the stored geometry as
            // given, with no zoom applied, so pt must already be in the parts' own units.
            const float band = 0.001f;
            var ids = new List<int>();
            foreach (var kv in parts)
            {
                var p = kv.Value;
                bool hit;
                switch (p.PartsKind)
                {
                    case Kind.Line:
                        hit = MouseControls.CatchLine(p.Stp, p.Edp, pt, band);
                        break;
                    case Kind.Arc:
                        // Arcs pass Edp before Stp, the same argument order used by the other arc
                        // catch calls in this file.
                        hit = MouseControls.CatchSLArc(p.Edp, p.Stp, p.Ctp, pt, p.IsLagArc, p.R, band);
                        break;
                    default:
                        hit = false;
                        // Other kinds are tested segment by segment along Points, stopping at the
                        // first hit. A part with null Points or fewer than two points never
                        // matches.
                        for (int i = 1; p.Points != null && i < p.Points.Length && !hit; i++)
                            hit = MouseControls.CatchLine(p.Points[i - 1], p.Points[i], pt, band);
                        break;
                }
                // Every matching key is collected, so a point where two parts meet returns both
                // ids, in dictionary enumeration order.
                if (hit) ids.Add(kv.Key);
            }
            return ids;
        }

        /// <summary>
        /// 小面的中心（外接矩形中心）
        /// </summary>
        private List<PointF> GetMinfaceCenter(int minfaceId)
        {
            var f = _Minfaces[minfaceId];
            // Example: MinX 0, MaxX 10, MinY 2 and MaxY 6 give the single center (5, 4).
            return new List<PointF> { new PointF((f.MinX + f.MaxX) / 2, (f.MinY + f.MaxY) / 2) };
        }

        /// <summary>
        /// 面的每一块所含零件的中心（外接矩形中心）
        /// </summary>
        private List<PointF> GetPartsfaceCenter(SurfaceDefine suf)
        {
            var res = new List<PointF>();
            foreach (var ids in suf.Contain)
            {
                // Ids missing from _partsList are skipped, and a part without Points contributes
                // just its two end points.
                var pts = ids.Where(id => _partsList.ContainsKey(id)).SelectMany(id => _partsList[id].Points ?? new[] { _partsList[id].Stp, _partsList[id].Edp }).ToList();
                // A group with no usable points adds nothing, so the result can be shorter than
                // suf.Contain and its indices may not line up with it.
                if (pts.Count == 0) continue;
                res.Add(new PointF((pts.Min(p => p.X) + pts.Max(p => p.X)) / 2, (pts.Min(p => p.Y) + pts.Max(p => p.Y)) / 2));
            }
            return res;
        }
        #endregion

        #region 画圆
        private void Circle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            PointF tp = Snap(e.Location);
            if (_isCreate)
            {
                _edp = tp;
                _arcR = UiMath.GetLong(_ctp, _edp);
                // The radius is measured on screen and divided by _zoom. For example, _zoom 2 and
                // a 40-pixel distance give radius 20.
                AddCircle(_arcR / _zoom);
            }
            else
            {
                // 第一点是圆心
                _ctp = _stp = _edp = tp;
                // A radius of zero keeps Circle_Paint from drawing until the pointer moves.
                _arcR = 0;
                _isCreate = true;
            }
        }

        private void Circle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isCreate) return;
            // This handler reads the stored _mouseP rather than e.Location, and it acts only after
            // the center click.
            _edp = Snap(_mouseP);
            _arcR = UiMath.GetLong(_ctp, _edp);
        }

        private void Circle_Paint(object sender, PaintEventArgs e)
        {
            if (!_isCreate || _arcR <= 0) return;
            // The circle is drawn inside its bounding square in screen coordinates, centered on
            // _ctp.
            e.Graphics.DrawEllipse(new Pen(ColorProcess), _ctp.X - _arcR, _ctp.Y - _arcR, _arcR * 2, _arcR * 2);
            // The radius label is skipped while a target point is being typed in.
            if (!_isTargetPointInput)
                DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(_arcR / _zoom, false), _ctp, _edp, TxtLength, ColorString, ColorDrawSign);
        }

        /// <summary>
        /// 输入半径画圆
        /// </summary>
        private void CircleEnterLength(float data)
        {
            // A typed radius is already in drawing units, so unlike the click path it is not
            // divided by _zoom. A zero or negative value, or no pending center, is ignored.
            if (!_isCreate || data <= 0) return;
            AddCircle(data);
        }

        /// <summary>
        /// 以_ctp为圆心、半径r（图纸单位）存一个整圆：起点终点同在圆心右方，大弧标志为真
        /// </summary>
        private void AddCircle(float r)
        {
            // Only the center is converted; the start point is then offset by r in drawing units.
            PointF cp = NotZoomPoint(_ctp);
            PointF sp = new PointF(cp.X + r, cp.Y);
            AddParts(new Parts(0, sp, sp, cp, r, true), DateTime.Now.ToOADate());
            // Resetting _isCreate lets the next click start a new circle.
            _isCreate = false;
            _arcR = 1;
            TxtLength?.Invoke("", PointF.Empty);
            StatusBarVisible?.Invoke(msg24);
            Invalidate();
        }
        #endregion

        #region 两点弧
        /// <summary>
        /// 第一下定起点，第二下定终点，第三下定弧经过的点并存弧（与输入弧高 ArcTwoEnterLength 一样存法）
        /// </summary>
        private void ArcTwo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            PointF tp = Snap(e.Location);
            // Three clicks move through the states: idle to _isCreate (start set), _isCreate to
            // _isMove (end set), and _isMove back to idle (arc stored).
            if (_isCreate)
            {
                _edp = tp;
                _isCreate = false;
                _isMove = true;
            }
            else if (_isMove)
            {
                // The through point is recomputed from the click itself, so the stored arc matches
                // the final click even if no move event followed the last snap.
                ArcTwoThrough(tp);
                // When the pointer lies on the counter-clockwise side from _stp to _edp, the arc
                // is stored start to end; otherwise the ends are swapped. The large-arc flag is
                // recalculated for whichever order is used.
                Parts ary = _isLargeArc
                    ? new Parts(0, NotZoomPoint(_stp), NotZoomPoint(_edp), NotZoomPoint(_ctp), _arcR / _zoom, UiMath.IsItLargeArc(_ctp, _stp, _edp))
                    : new Parts(0, NotZoomPoint(_edp), NotZoomPoint(_stp), NotZoomPoint(_ctp), _arcR / _zoom, UiMath.IsItLargeArc(_ctp, _edp, _stp));
                AddParts(ary, DateTime.Now.ToOADate());
                TxtLength?.Invoke("", PointF.Empty);
                _isMove = false;
                StatusBarVisible?.Invoke(msg8);
            }
            else
            {
                _stp = _edp = _ctp = tp;
                _isCreate = true;
            }
        }

        private void ArcTwo_MouseMove(object sender, MouseEventArgs e)
        {
            PointF tp = Snap(_mouseP);
            // While the end point is being chosen, F8Point adjusts it relative to _stp. Once both
            // ends are fixed, moves only reshape the arc.
            if (_isCreate) _edp = F8Point(_stp, tp);
            else if (_isMove) ArcTwoThrough(tp);
        }

        /// <summary>
        /// 过_stp、tp、_edp的圆：圆心、半径，以及弧由_stp逆时针到_edp时是否经过tp
        /// </summary>
        private void ArcTwoThrough(PointF tp)
        {
            // The center comes from PerpendicularIntersectPoint on the chords _stp to tp and tp to
            // _edp, and the radius is the center's distance to _stp.
            _ctp = UiMath.PerpendicularIntersectPoint(_stp, tp, tp, _edp);
            _arcR = UiMath.GetLong(_stp, _ctp);
            _isLargeArc = MouseControls.CatchSLArcSide(_edp, _stp, _ctp, tp, UiMath.IsItLargeArc(_ctp, _stp, _edp), _arcR);
        }
        #endregion

        #region 切边第二步
        /// <summary>
        /// 点中切割线上的一段就把这段去掉
        /// </summary>
        private void Cut_MouseDown2(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // minDist starts at Band, so only a piece strictly closer than Band can be chosen, and
            // the nearest piece across all cut lines wins.
            float minDist = Band, dist;
            int ci = -1, ki = -1;
            for (int i = 0; i < _cutList.Count; i++)
            {
                if (!_partsList.ContainsKey(_cutList[i].Name)) continue;
                var p = _partsList[_cutList[i].Name];
                for (int j = 0; j < _cutList[i].Kids.Count; j++)
                {
                    var k = _cutList[i].Kids[j];
                    // Pieces are stored in drawing units. They are zoomed to screen, and the
                    // radius is multiplied by _zoom, before being compared with _mouseP.
                    if (p.PartsKind == Kind.Arc)
                        dist = MouseControls.CatchSLArcDist(ZoomPoint(k.Edp), ZoomPoint(k.Stp), ZoomPoint(p.Ctp), _mouseP,
                            UiMath.IsItLargeArc(p.Ctp, k.Stp, k.Edp, p.IsLagArc), p.R * _zoom, _band);
                    else
                        dist = MouseControls.CatchLineDist(ZoomPoint(k.Stp), ZoomPoint(k.Edp), _mouseP, _band);
                    if (dist < minDist)
                    {
                        minDist = dist;
                        ci = i;
                        ki = j;
                    }
                }
            }
            if (ci < 0) return;
            // One click removes exactly one piece. The parent entry stays in _cutList even after
            // its last piece is gone.
            _cutList[ci].Kids.RemoveAt(ki);
            StatusBarVisible?.Invoke(msg5);
            Invalidate();
        }

        private void Cut_Paint(object sender, PaintEventArgs e)
        {
            // Only the pieces still kept are drawn, in the selection color, so a removed piece
            // vanishes on the next repaint.
            var pen = new Pen(ColorSelect);
            foreach (var cl in _cutList)
            {
                if (!_partsList.ContainsKey(cl.Name)) continue;
                var p = _partsList[cl.Name];
                foreach (var k in cl.Kids)
                {
                    if (p.PartsKind == Kind.Arc)
                        DrawUI.DrawArc(e.Graphics, pen, ZoomPoint(k.Stp), ZoomPoint(k.Edp), ZoomPoint(p.Ctp), p.R * _zoom,
                            UiMath.IsItLargeArc(p.Ctp, k.Stp, k.Edp, p.IsLagArc));
                    else
                        e.Graphics.DrawLine(pen, ZoomPoint(k.Stp), ZoomPoint(k.Edp));
                }
            }
        }

        /// <summary>
        /// 把切过的线换成剩下的线段（一次撤销可还原），未切的不动
        /// </summary>
        private void ConfirmCutting()
        {
            double time = DateTime.Now.ToOADate();
            foreach (var cl in _cutList)
            {
                // An entry whose piece count still equals MaxCount was not cut and is left alone,
                // as is an entry whose part is gone.
                if (!_partsList.ContainsKey(cl.Name) || cl.Kids.Count == cl.MaxCount) continue;
                var p = _partsList[cl.Name];
                // A copy of the original goes to the undo list as a Delete, and every replacement
                // piece is added with the same time value.
                _undo.Add(new OpsCAD(EOperationCAD.Delete, p.NewParts(), time));
                _partsList.Remove(cl.Name);
                // If all pieces were removed, the part is deleted and nothing replaces it.
                foreach (var k in cl.Kids)
                {
                    if (p.PartsKind == Kind.Arc)
                        AddParts(new Parts(0, k.Stp, k.Edp, p.Ctp, p.R, UiMath.IsItLargeArc(p.Ctp, k.Stp, k.Edp, p.IsLagArc), p.Attribute, p.Thick), time);
                    else
                        AddParts(new Parts(0, k.Stp, k.Edp, p.Attribute, p.Thick), time);
                }
            }
            // The list is cleared afterwards, so calling ConfirmCutting again changes nothing
            // until new cut lines are chosen.
            _cutList.Clear();
        }
        #endregion

        #region 倒角第一步
        /// <summary>
        /// 选第一条直线，下一下选第二条（MakeArc_MouseDown2）
        /// </summary>
        private void MakeArc_MouseDown1(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            float m = Band, d;
            int key = -1;
            foreach (var i in _partsList)
            {
                // Only straight lines can be picked; arcs and curves are skipped even when they
                // are closer.
                if (i.Value.PartsKind != Kind.Line) continue;
                if ((d = MouseControls.CatchLineDist(ZoomPoint(i.Value.Stp), ZoomPoint(i.Value.Edp), _mouseP, _band)) < m)
                {
                    m = d;
                    key = i.Key;
                }
            }
            if (key < 0) return;
            _sac[0] = key;
            // _pickedList is reset so that this line is the only picked part.
            _pickedList.Clear();
            _pickedList.Add(key);
            // Both handlers are removed before MakeArc_MouseDown2 is added, so it ends up attached
            // exactly once even if it was already present.
            MouseDown -= MakeArc_MouseDown1;
            MouseDown -= MakeArc_MouseDown2;
            MouseDown += MakeArc_MouseDown2;
            StatusBarVisible?.Invoke(msg11);
            Invalidate();
        }
        #endregion

        #region 镜射、旋转
        /// <summary>
        /// 点中零件时加入/移出选取；其余两下定镜射轴，选取的零件按轴镜射（_isMirrorCreate为真时另存一份）
        /// </summary>
        private void Mirror_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            PointF tp = Snap(e.Location);
            if (!_isCreate)
            {
                // A click near a part only toggles that part's selection, so the mirror axis
                // cannot start on top of a part.
                if (TogglePick()) return;
                _stp = _edp = tp;
                _isCreate = true;
                return;
            }
            _isCreate = false;
            // The second click always ends axis input. A zero-length axis or an empty selection
            // leaves the parts untouched.
            if (UiMath.GetLong(_stp, tp) == 0 || _pickedList.Count == 0) return;
            PointF ms = NotZoomPoint(_stp), me = NotZoomPoint(tp);
            // Passing true for mirror makes arc ends swap. _isMirrorCreate decides whether copies
            // are added or the originals are replaced.
            TransformPicked(pt => UiMath.MirrorPoint(ms, me, pt), true, _isMirrorCreate);
        }

        private void Mirror_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isCreate) _edp = F8Point(_stp, Snap(_mouseP));
        }

        private void Mirror_Paint(object sender, PaintEventArgs e)
        {
            if (!_isCreate || UiMath.GetLong(_stp, _edp) == 0) return;
            // The preview draws a dashed axis plus each picked part's outline, reflected in
            // drawing units and then zoomed back to screen.
            e.Graphics.DrawLine(new Pen(ColorProcess) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }, _stp, _edp);
            PointF ms = NotZoomPoint(_stp), me = NotZoomPoint(_edp);
            foreach (var id in _pickedList.Where(_partsList.ContainsKey))
                e.Graphics.DrawLines(new Pen(ColorProcess), PartsOutline(_partsList[id]).Select(pt => ZoomPoint(UiMath.MirrorPoint(ms, me, pt))).ToArray());
        }

        /// <summary>
        /// 点中零件时加入/移出选取；其余第一下定旋转中心，第二下定基准方向，第三下按转到的角度旋转选取的零件
        /// </summary>
        private void Rotation_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            PointF tp = Snap(e.Location);
            if (_isMove)
            {
                // On the third click, the angle runs from the reference direction (_ctp to _stp)
                // to the click, and the selection is rotated in place.
                _isMove = false;
                if (_pickedList.Count == 0) return;
                PointF c = NotZoomPoint(_ctp), o = NotZoomPoint(_stp), n = NotZoomPoint(tp);
                TransformPicked(pt => UiMath.RotationPoint(c, o, n, pt), false, false);
            }
            else if (_isCreate)
            {
                // The second click fixes the reference direction in _stp, and _edp then follows
                // the pointer.
                _stp = _edp = tp;
                _isCreate = false;
                _isMove = true;
            }
            else
            {
                if (TogglePick()) return;
                _ctp = _stp = _edp = tp;
                _isCreate = true;
            }
        }

        private void Rotation_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isCreate || _isMove) _edp = Snap(_mouseP);
        }

        private void Rotation_Paint(object sender, PaintEventArgs e)
        {
            if (!_isCreate && !_isMove) return;
            var pen = new Pen(ColorProcess);
            // While only the center is set, this line follows the pointer. Once the reference is
            // fixed, the line stays on _stp and a second line follows the pointer, together with a
            // rotated preview.
            e.Graphics.DrawLine(pen, _ctp, _isMove ? _stp : _edp);
            if (!_isMove) return;
            e.Graphics.DrawLine(pen, _ctp, _edp);
            PointF c = NotZoomPoint(_ctp), o = NotZoomPoint(_stp), n = NotZoomPoint(_edp);
            foreach (var id in _pickedList.Where(_partsList.ContainsKey))
                e.Graphics.DrawLines(pen, PartsOutline(_partsList[id]).Select(pt => ZoomPoint(UiMath.RotationPoint(c, o, n, pt))).ToArray());
        }

        /// <summary>
        /// 鼠标下有零件时把它加入或移出选取
        /// </summary>
        private bool TogglePick()
        {
            int key = -1;
            float m = Band, d;
            foreach (var kv in _partsList)
            {
                var outline = PartsOutline(kv.Value);
                // Every part is tested along its outline segments, and the closest part within
                // Band is the one toggled.
                for (int i = 1; i < outline.Length; i++)
                    if ((d = MouseControls.CatchLineDist(ZoomPoint(outline[i - 1]), ZoomPoint(outline[i]), _mouseP, _band)) < m)
                    {
                        m = d;
                        key = kv.Key;
                    }
            }
            if (key < 0) return false;
            // Remove returns false when the key was not selected, and the key is then added, so
            // repeated clicks flip the selection.
            if (!_pickedList.Remove(key)) _pickedList.Add(key);
            Invalidate();
            // Returning true tells the caller that the click was spent on picking.
            return true;
        }

        /// <summary>
        /// 零件的折线外形（直线两端点，其它用已算好的点）
        /// </summary>
        private static PointF[] PartsOutline(Parts p)
        {
            // Lines, and any part with null Points or fewer than two points, fall back to the
            // straight chord from Stp to Edp.
            if (p.PartsKind == Kind.Line || p.Points == null || p.Points.Length < 2) return new[] { p.Stp, p.Edp };
            return p.Points;
        }

        /// <summary>
        /// 把选取的零件逐点变换：copy为真时另存新零件，否则原地替换；镜射会把弧与椭圆的方向反过来
        /// </summary>
        private void TransformPicked(Func<PointF, PointF> f, bool mirror, bool copy)
        {
            double time = DateTime.Now.ToOADate();
            // Ids no longer in _partsList are dropped, and the selection is rebuilt from the
            // transformed parts so the result stays picked.
            var picked = _pickedList.Where(_partsList.ContainsKey).ToList();
            _pickedList.Clear();
            foreach (var id in picked)
            {
                var p = _partsList[id];
                var np = TransformParts(p, id, f, mirror);
                // A copy takes the id returned by AddParts and leaves the original in place.
                if (copy) np.ID = AddParts(np, time);
                else
                {
                    // An in-place change records a copy of the old part as a Change and clears the
                    // redo list before overwriting the entry.
                    _undo.Add(new OpsCAD(EOperationCAD.Change, p.NewParts(), time));
                    _redo.Clear();
                    _partsList[id] = np;
                }
                _pickedList.Add(np.ID);
            }
            Invalidate();
        }

        private static Parts TransformParts(Parts p, int id, Func<PointF, PointF> f, bool mirror)
        {
            switch (p.PartsKind)
            {
                case Kind.Line:
                    return new Parts(id, f(p.Stp), f(p.Edp), p.Attribute, p.Thick);
                case Kind.Arc:
                    {
                        // The radius is kept as it is, which holds for distance-preserving
                        // transforms such as mirroring and rotation.
                        PointF cp = f(p.Ctp), st = f(p.Stp), ed = f(p.Edp);
                        // Reflection reverses direction, so swapping the ends keeps the same
                        // stretch of the circle traced.
                        if (mirror) { var t = st; st = ed; ed = t; }
                        return new Parts(id, st, ed, cp, p.R, UiMath.IsItLargeArc(cp, st, ed, p.IsLagArc), p.Attribute, p.Thick);
                    }
                case Kind.Bezier:
                    return new Parts(id, f(p.Stp), f(p.Edp), f(p.C1), f(p.C2), p.Attribute, p.Thick);
                case Kind.Ellipse:
                    {
                        // C1 is treated as an axis vector relative to the center: its tip is
                        // transformed, then the new center is subtracted to get the new axis
                        // vector.
                        PointF cp = f(p.Ctp), ax = f(new PointF(p.Ctp.X + p.C1.X, p.Ctp.Y + p.C1.Y)), st = f(p.Stp), ed = f(p.Edp);
                        float lx = ax.X - cp.X, ly = ax.Y - cp.Y;
                        // Example: IsLagArc true gives 1, and mirroring flips it to -1; without
                        // mirroring the sign stays as it is.
                        float dir = (p.IsLagArc ? 1 : -1) * (mirror ? -1 : 1);
                        // Start and end angles are recomputed against the new axis, so they stay
                        // consistent with it after the transform.
                        float sa = (float)UiMath.PointEllipseAngle(cp.X, cp.Y, st.X, st.Y, lx, ly);
                        float ea = (float)UiMath.PointEllipseAngle(cp.X, cp.Y, ed.X, ed.Y, lx, ly);
                        return new Parts(id, cp.X, cp.Y, lx, ly, p.R, sa, ea, dir, p.Attribute, p.Thick);
                    }
                default:
                    // The remaining kinds map each stored point, so Points must be non-null here.
                    return new Parts(id, p.Points.Select(f).ToArray(), p.PartsKind, p.Attribute, p.Thick);
            }
        }
        #endregion

        #region 选主面（包含工具一起用）
        /// <summary>
        /// 显示面名称
        /// </summary>
        private void Base_Paint(object sender, PaintEventArgs e)
        {
            // Each face name is drawn with the current zoom and view points.
            for (int i = 0; i < _faceName.Count; i++)
                _faceName[i].DrawFaceName(e.Graphics, ColorString, _zoom, _middleP, _centerP, false, 1f);
        }

        /// <summary>
        /// 双击面名称时把该面定为主面（InputBase）
        /// </summary>
        private void Base_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            foreach (var f in _faceName)
            {
                if (f.RectFs == null) continue;
                // The first face with any label rectangle under the pointer is chosen, and the
                // break means at most one InputBase call per double click.
                if (f.RectFs.Any(r => MouseControls.CatchBox(r.X, r.Y, r.Width, r.Height, _mouseP)))
                {
                    InputBase?.Invoke(f.Name);
                    break;
                }
            }
            // The control repaints even when no face was hit.
            Invalidate();
        }
        #endregion
    }
}
