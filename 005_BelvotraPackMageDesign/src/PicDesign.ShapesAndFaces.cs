/*
 * Runs several interactive drawing modes on the design picture box, plus helpers for selection and
 * export. The modes are axis-aligned rectangles, a three-sided extension off an existing line,
 * chained Bezier curves, and click or drag selection of named faces. During a gesture the shared
 * fields _stp, _edp, _tstp and _tedp hold screen (zoomed) points, and _isCreate marks a gesture in
 * progress. The rectangle and half-rectangle modes move from their start state to their end state
 * by swapping their own MouseDown subscriptions. Each commit maps points back with NotZoomPoint,
 * adds Parts under sequential _name IDs, records Paste undo entries sharing one timestamp, and
 * clears redo. Lengths typed into the on-canvas text boxes are scaled by _zoom and can finish a
 * shape without a second click.
 */
namespace Belvotra.PackMage.Design
{
    using Belvotra.PackMage.BaseForDraw;
    using Belvotra.PackMage.Common;
    using Belvotra.PackMage.MultiLanguage;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// Debug overlay for face picking: it marks the start dot with a big X, labels every saved
        /// dot with its key, and draws each collected line in yellow between its endpoint dots.
        /// </summary>
        private void PickFace_PaintOutside(object sender, PaintEventArgs e)
        {
            // With no start dot or no saved dots there is nothing to anchor the overlay to.
            if (_stPt == -1 || this._pdotsSave.Count == 0)
                return;
            if (_pdotsSave.ContainsKey(_stPt))
                DrawUI.UIBigX(e.Graphics, ZoomPoint(_pdotsSave[_stPt].Pt));
            foreach (KeyValuePair<int, PDot> d in _pdotsSave)
            {
                TestClass.DrawString(e.Graphics, d.Key.ToString(), ZoomPoint(d.Value.Pt));
            }
            for (int i = 0; i < _linesGot.Count; i++)
            {
                // Each entry of _linesGot is an index into _plines, and that line's Stp and Edp
                // are keys into _pdotsSave. A missing key here throws inside the paint handler.
                e.Graphics.DrawLine(new Pen(Brushes.Yellow), ZoomPoint(_pdotsSave[_plines[_linesGot[i]].Stp].Pt), ZoomPoint(_pdotsSave[_plines[_linesGot[i]].Edp].Pt));
            }


        }

        /// <summary>
        /// First click of the rectangle mode. It fixes both corners at the click, preferring the
        /// snap point, and then waits for the second click.
        /// </summary>
        private void RectS_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointF point = _mouseP;
            if (e != null) point = e.Location;
            // A pending snap point (kept unzoomed) takes precedence over the raw mouse position.
            // It is consumed here so a later click does not reuse it.
            if (!_attractP.IsEmpty)
            {
                point = ZoomPoint(_attractP);
                _attractP.IsEmpty = true;
            }
            _edp = _stp = point;
            _isCreate = true;
            // Removing both handlers before adding RectE_MouseDown keeps exactly one subscription,
            // even if this runs twice.
            MouseDown -= RectS_MouseDown;
            MouseDown -= RectE_MouseDown;
            MouseDown += RectE_MouseDown;
            StatusBarVisible?.Invoke(msg41);
        }

        /// <summary>
        /// Second click commits the rectangle. The opposite corner comes from _edp as last set by
        /// Rect_MouseMove or by a typed size, not from this click's location.
        /// </summary>
        private void RectE_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointF point = _mouseP;
            if (e != null) point = e.Location;
            if (!_attractP.IsEmpty)
            {
                point = ZoomPoint(_attractP);
                _attractP.IsEmpty = true;
            }
            EnterRect();
        }

        /// <summary>
        /// Rubber-band update for the opposite corner. Hover and left-drag both count, and other
        /// buttons are ignored.
        /// </summary>
        private void Rect_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left)
                return;
            if (!_isCreate)
                return;
            // _isLine is set once a width has been typed (see RectEnterWidth), so X is locked and
            // only Y follows the cursor.
            if (_isLine)
            {
                PointF tp = _mouseP;
                if (!_attractP.IsEmpty)
                    tp = ZoomPoint(_attractP);
                _edp.Y = tp.Y;
            }
            else if (_isArc)
            {
                PointF tp = _mouseP;
                if (!_attractP.IsEmpty)
                    tp = ZoomPoint(_attractP);
                _edp.X = tp.X;
            }
            else if (_isCreate)
            {
                _edp = _mouseP;
                if (!_attractP.IsEmpty)
                    _edp = ZoomPoint(_attractP);
            }

        }

        /// <summary>
        /// Draws the preview rectangle and, unless coordinates are being typed, the W and H input
        /// labels.
        /// </summary>
        private void Rect_Paint(object sender, PaintEventArgs e)
        {
            if (!_isCreate)
                return;
            // The sizes are divided by _zoom so the labels show model units. For example, a
            // 120-pixel span at zoom 2 shows as 60.
            float calW = Math.Abs(_stp.X - _edp.X) / _zoom;
            float calH = Math.Abs(_stp.Y - _edp.Y) / _zoom;
            if (!_isTargetPointInput)
            {
                // po1 and po3 are the left and right corners, and po2 and po4 the top and bottom
                // ones (smaller Y is up in screen space). They place the W label along the top
                // edge and the H label along the left edge.
                PointF po1 = _stp.X < _edp.X ? _stp : _edp;
                PointF po2 = _stp.Y < _edp.Y ? _stp : _edp;
                PointF po3 = _stp.X > _edp.X ? _stp : _edp;
                PointF po4 = _stp.Y > _edp.Y ? _stp : _edp;
                // Once the width is fixed its label is hidden. Likewise the height label is hidden
                // once the height is fixed.
                if (!_isLine)
                    DrawUI.
                    UIEnterLength(e.Graphics, "      W:",
                    StaticUnits.FormatUnit(calW, false),
                    new PointF(po3.X, po2.Y),
                    new PointF(po1.X, po2.Y),
                    TxtLength,
                    ColorString,
                    ColorDrawSign);
                if (!_isArc)
                    DrawUI.
                    UIEnterLength(e.Graphics, "      H:",
                    StaticUnits.FormatUnit(calH, false),
                    new PointF(po1.X, po2.Y),
                    new PointF(po1.X, po4.Y),
                    TxtAngleL,
                    ColorString,
                    ColorDrawSign);
            }
            // The four edges are drawn from the two opposite corners, so the preview works
            // whichever direction the user dragged.
            e.Graphics.DrawLine(new Pen(ColorProcess), _stp, new PointF(_edp.X, _stp.Y));
            e.Graphics.DrawLine(new Pen(ColorProcess), _stp, new PointF(_stp.X, _edp.Y));
            e.Graphics.DrawLine(new Pen(ColorProcess), new PointF(_edp.X, _stp.Y), _edp);
            e.Graphics.DrawLine(new Pen(ColorProcess), new PointF(_stp.X, _edp.Y), _edp);

        }

        /// <summary>
        /// Applies a typed width in model units. The width goes on the side of _stp where the
        /// cursor currently is. If the height box was also being edited, that value is applied too
        /// and the rectangle is committed.
        /// </summary>
        void RectEnterWidth(float data)
        {
            _arcR = data * _zoom;
            // For example, with _stp.X = 100, _edp.X = 50, zoom 2 and width 30: _arcR = 60, the
            // cursor is to the left, so _edp.X becomes 100 − 60 = 40.
            _edp.X = _edp.X - _stp.X > 0 ? _stp.X + _arcR : _stp.X - _arcR;
            if (GetTxtAngle != null && TxtAngleEditIng)
            {
                TxtAngleEditIng = false;
                _arcR = GetTxtAngle() * _zoom;
                _edp.Y = _edp.Y - _stp.Y > 0 ? _stp.Y + _arcR : _stp.Y - _arcR;
                _isArc = true;
                if (TxtAngle != null)
                    TxtAngle("", PointF.Empty);
            }
            // _isArc here means the height is already fixed, so both sizes are known and the
            // rectangle is committed. Otherwise X is locked and the height is still taken from the
            // mouse.
            if (_isArc)
                EnterRect();
            else
                _isLine = true;
            if (TxtLength != null)
                TxtLength("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// Mirror of RectEnterWidth for a typed height. It pulls in a pending width when the length
        /// box is still being edited.
        /// </summary>
        void RectEnterHeight(double data)
        {
            _arcR = (float)data * _zoom;
            _edp.Y = _edp.Y - _stp.Y > 0 ? _stp.Y + _arcR : _stp.Y - _arcR;
            if (GetTxtLength != null && TxtLengthEditIng)
            {
                TxtLengthEditIng = false;
                _arcR = (float)GetTxtLength() * _zoom;
                _edp.X = _edp.X - _stp.X > 0 ? _stp.X + _arcR : _stp.X - _arcR;
                _isLine = true;
                if (TxtLength != null)
                    TxtLength("", PointF.Empty);
            }
            // _isLine means the width is already fixed, so the rectangle is committed. Otherwise Y
            // is locked via _isArc.
            if (_isLine)
                EnterRect();
            else
                _isArc = true;
            if (TxtAngle != null)
                TxtAngle("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// Commits the rectangle as four separate line Parts and returns the mode to its
        /// first-click state.
        /// </summary>
        private void EnterRect()
        {
            // Both lock flags are reset first so the next rectangle starts with free width and
            // height.
            _isLine = _isArc = false;
            // All four edges share one timestamp on their undo records, tying them to the same
            // action.
            double thisT = DateTime.Now.ToOADate();
            // The edges are added in this order: top (stp → edp.X, stp.Y), left (stp → stp.X,
            // edp.Y), right and bottom. Each takes the next _name value as its ID.
            Parts p = new Parts(this._name++, NotZoomPoint(_stp), NotZoomPoint(_edp.X, _stp.Y));
            _partsList.Add(p.ID, p);
            _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
            p = new Parts(this._name++, NotZoomPoint(_stp), NotZoomPoint(_stp.X, _edp.Y));
            _partsList.Add(p.ID, p);
            _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
            p = new Parts(this._name++, NotZoomPoint(_edp.X, _stp.Y), NotZoomPoint(_edp));
            _partsList.Add(p.ID, p);
            _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
            p = new Parts(this._name++, NotZoomPoint(_stp.X, _edp.Y), NotZoomPoint(_edp));
            _partsList.Add(p.ID, p);
            _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
            // A new edit invalidates anything that could be redone.
            _redo.Clear();
            _isCreate = false;
            if (TxtLength != null)
                TxtLength("", PointF.Empty);
            if (TxtAngle != null)
                TxtAngle("", PointF.Empty);
            // The handlers are swapped back so the next click starts a new rectangle.
            MouseDown -= RectE_MouseDown;
            MouseDown -= RectS_MouseDown;
            MouseDown += RectS_MouseDown;
            StatusBarVisible?.Invoke(msg8);
        }

        #region 半长方形
        /// <summary>
        /// First click of the half-rectangle mode: it picks the LineEx part nearest the click
        /// within _band pixels to serve as the base line.
        /// </summary>
        private void HalfRectS_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointF point = _mouseP;
            if (e != null) point = e.Location;
            if (!_attractP.IsEmpty)
            {
                point = ZoomPoint(_attractP);
                _attractP.IsEmpty = true;
            }
            _pickedList.Clear();
            // minPivot starts at _band, so only lines strictly closer than _band can be chosen,
            // and each later line must beat the best distance so far.
            float minLen = _band;
            float minPivot = _band;

            System.Action trick = null;
            foreach (var item in _partsList)
            {
                if (item.Value.PartsKind != Kind.LineEx)
                    continue;
                PointF p1 = item.Value.Stp;
                PointF p2 = item.Value.Edp;
                // The distance is measured in screen space, with both endpoints zoomed, so the
                // catch band is the same number of pixels at any zoom.
                if (_band > (minLen = MouseControls.CatchLineDist(ZoomPoint(p1), ZoomPoint(p2), point, _band)))
                {
                    if (minLen < minPivot)
                    {
                        minPivot = minLen;
                        int idx = item.Key;
                        // The closure captures per-iteration locals (idx, p1, p2). Only the last
                        // one assigned, the nearest line, runs after the loop.
                        trick = () =>
                        {
                            _pickedList.Add(idx);
                            _stp = ZoomPoint(p1);
                            _edp = ZoomPoint(p2);
                        };
                    }
                }
            }
            // A click that hits no line leaves the mode in its first-click state.
            if (trick == null)
                return;
            trick();
            _isCreate = true;

            MouseDown -= HalfRectS_MouseDown;
            MouseDown -= HalfRectE_MouseDown;
            MouseDown += HalfRectE_MouseDown;
            StatusBarVisible?.Invoke(msg43);
        }

        /// <summary>
        /// Second click commits the shape using the offset points _tstp and _tedp last computed by
        /// HalfRect_MouseMove.
        /// </summary>
        private void HalfRectE_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointF point = _mouseP;
            if (e != null) point = e.Location;
            if (!_attractP.IsEmpty)
                point = ZoomPoint(_attractP);
            EnterHalfRect();
        }

        /// <summary>
        /// Computes the two offset corners from the base line endpoints toward the cursor, choosing
        /// a UiMath helper by the base line's orientation.
        /// </summary>
        private void HalfRect_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left)
                return;
            if (!_isCreate)
                return;

            PointF point = _mouseP;
            if (!_attractP.IsEmpty)
                point = ZoomPoint(_attractP);
            // A vertical base line (equal X) uses HorizontalLinePoint, a horizontal one
            // VerticalLinePoint, and a slanted one PerpendicularPoint relative to the stp → edp
            // direction.
            if (_stp.X == _edp.X)
            {
                _tstp = UiMath.HorizontalLinePoint(_stp, point);
                _tedp = UiMath.HorizontalLinePoint(_edp, point);
            }
            else if (_stp.Y == _edp.Y)
            {
                _tstp = UiMath.VerticalLinePoint(_stp, point);
                _tedp = UiMath.VerticalLinePoint(_edp, point);
            }
            else
            {
                _tstp = UiMath.PerpendicularPoint(_stp, _edp, _stp, point);
                _tedp = UiMath.PerpendicularPoint(_stp, _edp, _edp, point);
            }
        }

        /// <summary>
        /// Previews the three new sides: from each base endpoint to its offset corner, and the side
        /// joining the two corners.
        /// </summary>
        private void HalfRect_Paint(object sender, PaintEventArgs e)
        {
            if (!_isCreate)
                return;

            // The label shows the offset depth in model units: the screen distance from _stp to
            // _tstp divided by _zoom.
            float calW = (float)UiMath.GetLong(_stp, _tstp) / _zoom;
            if (!_isTargetPointInput)
                DrawUI.
                    UIEnterLength(e.Graphics,
                    StaticUnits.FormatUnit(calW, false),
                    _stp,
                    _tstp,
                    TxtLength,
                    ColorString,
                    ColorDrawSign);
            e.Graphics.DrawLine(new Pen(ColorProcess), _stp, _tstp);
            e.Graphics.DrawLine(new Pen(ColorProcess), _edp, _tedp);
            e.Graphics.DrawLine(new Pen(ColorProcess), _tstp, _tedp);
        }

        /// <summary>
        /// Applies a typed depth on the side of the base line where the preview currently is, then
        /// commits.
        /// </summary>
        void HalfRectEnterWidth(float data)
        {
            float diw = data * _zoom;
            if (_stp.X == _edp.X)
            {
                // For example, with a vertical base at X = 100, _tstp.X = 80, data 20 and zoom
                // 1.5: diw = 30, the preview is to the left, so _tstp.X becomes 70.
                _tstp = new PointF(_tstp.X - _stp.X > 0 ? _stp.X + diw : _stp.X - diw, _stp.Y);
                _tedp = new PointF(_tedp.X - _edp.X > 0 ? _edp.X + diw : _edp.X - diw, _edp.Y);
            }
            else if (_stp.Y == _edp.Y)
            {
                _tstp = new PointF(_stp.X, _tstp.Y - _stp.Y > 0 ? _stp.Y + diw : _stp.Y - diw);
                _tedp = new PointF(_edp.X, _tedp.Y - _edp.Y > 0 ? _edp.Y + diw : _edp.Y - diw);
            }
            else
            {
                // For a slanted base, IsCCWiseFirst on the current preview corners decides the
                // side, and LengthPerpendicularPoint places both corners diw away.
                bool fg = UiMath.IsCCWiseFirst(_tstp, _tedp, _edp, _stp);
                _tstp = UiMath.LengthPerpendicularPoint(_stp, _edp, _stp, diw, fg);
                _tedp = UiMath.LengthPerpendicularPoint(_stp, _edp, _edp, diw, fg);
            }
            EnterHalfRect();
            if (TxtLength != null)
                TxtLength("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// Commits three line Parts (stp → tstp, edp → tedp, tstp → tedp) and resets to first-click
        /// state. The picked base line itself is left unchanged.
        /// </summary>
        private void EnterHalfRect()
        {
            double thisT = DateTime.Now.ToOADate();
            Parts p = new Parts(this._name++, NotZoomPoint(_stp), NotZoomPoint(_tstp));
            _partsList.Add(p.ID, p);
            _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
            p = new Parts(this._name++, NotZoomPoint(_edp), NotZoomPoint(_tedp));
            _partsList.Add(p.ID, p);
            _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
            p = new Parts(this._name++, NotZoomPoint(_tstp), NotZoomPoint(_tedp));
            _partsList.Add(p.ID, p);
            _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
            _redo.Clear();
            // _pickedList held only the base line chosen in HalfRectS_MouseDown.
            _pickedList.Clear();
            _isCreate = false;
            if (TxtLength != null)
                TxtLength("", PointF.Empty);
            if (TxtAngle != null)
                TxtAngle("", PointF.Empty);
            MouseDown -= HalfRectE_MouseDown;
            MouseDown -= HalfRectS_MouseDown;
            MouseDown += HalfRectS_MouseDown;
            StatusBarVisible?.Invoke(msg42);
        }


        #endregion

        /// <summary>
        /// A press either sets the first anchor of the chain, or, during a chain, the end anchor of
        /// the current segment.
        /// </summary>
        private void Bezier_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointF point = _mouseP;
            if (e != null) point = e.Location;
            if (!_attractP.IsEmpty)
            {
                point = ZoomPoint(_attractP);
                _attractP.IsEmpty = true;
            }
            // On the first press _tstp and _edp also start at the anchor, so the preview is
            // degenerate until the mouse moves.
            if (_isCreate)
                _tedp = _edp = point;
            else
                _tstp = _edp = _stp = point;
        }

        /// <summary>
        /// The release point after a drag sets the control handles. On the first release it becomes
        /// the first control point and starts the chain.
        /// </summary>
        private void Bezier_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PaintBezierP = null;
            PointF point = _mouseP;
            if (e != null) point = e.Location;
            if (!_attractP.IsEmpty)
                point = ZoomPoint(_attractP);
            if (_isCreate)
            {
                //说明在画多个贝塞尔曲线  那么第一个贝塞尔曲线的最后一个点应该等于后面那个贝塞尔曲线的起始点
                //先完成贝塞尔连接
                int name = this._name++;
                // The end control point comes from UiMath.MirrorCpPoint using the end anchor and
                // the release point.
                _tedp = UiMath.MirrorCpPoint(_edp, point);
                var stptemp = NotZoomPoint(_stp);
                // If the part with the preceding ID is a BezierF whose end lies within 1 unit of
                // this start, the start is set exactly to that end, so consecutive segments share
                // a point.
                if (_partsList.ContainsKey(name - 1))//说明这个是倒数第二个 倒数第一个要加这个点
                    if (_partsList[name - 1].PartsKind == Kind.BezierF)
                        if (StaticClasses.Equals2(stptemp, _partsList[name - 1].Edp, 1f))
                            stptemp = _partsList[name - 1].Edp;
                Parts p = new Parts(name, stptemp, NotZoomPoint(_edp), NotZoomPoint(_tstp),
                    NotZoomPoint(_tedp));
                _partsList.Add(name, p);
                double thisT = DateTime.Now.ToOADate();
                _undo.Add(new OpsCAD(EOperationCAD.Paste, p, thisT));
                _redo.Clear();
                // The chain continues: this segment's end anchor becomes the next start, and the
                // release point becomes the next first control point.
                _stp = _edp;
                _tstp = point;
            }
            else
            {
                _tstp = point;
                _isCreate = true;
                StatusBarVisible?.Invoke(msg45);
            }
        }

        /// <summary>
        /// Left-drag shapes a handle, and hover moves the tentative end anchor. The "LineCatch"
        /// marker is dropped on every move.
        /// </summary>
        private void Bezier_MouseMove(object sender, MouseEventArgs e)
        {
            _showCatch.TryRemove("LineCatch", out _);
            if (e.Button == MouseButtons.Left)
            {
                if (_isCreate)
                {
                    //贝塞尔曲线
                    PointF tPoint = _mouseP;
                    if (!_attractP.IsEmpty)
                        tPoint = ZoomPoint(_attractP);
                    _tedp = UiMath.MirrorCpPoint(_edp, tPoint);
                    // PaintBezierP holds a one-shot preview of the handle being dragged. It is
                    // cleared on mouse up.
                    PaintBezierP = g => g.DrawLine(new Pen(ColorProcess), _edp, tPoint);
                }
                else
                {
                    _tstp = _mouseP;
                    if (!_attractP.IsEmpty)
                        _tstp = ZoomPoint(_attractP);
                    PaintBezierP = g => g.DrawLine(new Pen(ColorProcess), _stp, _tstp);
                }
            }
            else if (e.Button == MouseButtons.None)
            {
                _edp = _mouseP;
                if (!_attractP.IsEmpty)
                    _edp = ZoomPoint(_attractP);
                // With _isF8 the end is constrained to horizontal or vertical from _stp. For
                // example, with _stp (0,0): a cursor at (10,3) gives (10,0), and one at (3,10)
                // gives (0,10), because after X snaps to 0 the second test fails and Y is kept.
                if (_isF8)
                {
                    _edp.X = Math.Abs(_edp.X - _stp.X) > Math.Abs(_edp.Y - _stp.Y) ? _edp.X : _stp.X;
                    _edp.Y = Math.Abs(_edp.X - _stp.X) > Math.Abs(_edp.Y - _stp.Y) ? _stp.Y : _edp.Y;
                }
                // While hovering, the end control point sits on the end anchor until a drag pulls
                // it out.
                _tedp = _edp;
            }

        }

        /// <summary>
        /// Draws any drag preview, then during a chain draws both handle lines and the current
        /// segment.
        /// </summary>
        private void Bezier_Paint(object sender, PaintEventArgs e)
        {
            if (PaintBezierP != null)
                PaintBezierP(e.Graphics);
            if (!_isCreate)
                return;
            e.Graphics.DrawLine(new Pen(ColorProcess), _stp, _tstp);
            e.Graphics.DrawLine(new Pen(ColorProcess), _edp, _tedp);
            e.Graphics.DrawBezier(new Pen(ColorProcess), _stp, _tstp, _tedp, _edp);
        }

        /// <summary>
        /// A click inside any rectangle of a face marks that face as packed, and Ctrl-click on a
        /// packed face unmarks it. A click on empty space starts a rubber-band selection.
        /// </summary>
        private void JP_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            System.Action trick = null;
            var point = _mouseP;
            if (e != null) point = e.Location;
            for (int i = 0; i < _faceName.Count; i++)
            {
                for (int j = 0; j < _faceName[i].RectFs.Count; j++)
                {
                    // The hit test uses _mouseP, not the event location, and stops at the first
                    // matching face.
                    if (MouseControls.CatchBox(_faceName[i].RectFs[j].X, _faceName[i].RectFs[j].Y, _faceName[i].RectFs[j].Width, _faceName[i].RectFs[j].Height, _mouseP))
                    {
                        int idx = i;
                        trick = () =>
                        {
                            if (_isCtrl && _faceName[idx].IsPacked)
                            {
                                // The copy-modify-store pattern writes the flag back into the
                                // list, which is required if FaceName is a value type.
                                FaceName faceNameTemp =
                                    _faceName[idx];
                                faceNameTemp.IsPacked = false;
                                _faceName[idx] = faceNameTemp;
                            }
                            else
                            {
                                FaceName faceNameTemp =
                                    _faceName[idx];
                                faceNameTemp.IsPacked = true;
                                _faceName[idx] = faceNameTemp;
                            }
                        };
                        // Setting i past the end together with break leaves both loops.
                        i = _faceName.Count;
                        break;
                    }
                }
            }
            if (trick != null)
                trick();
            else
            {
                // Remove-then-add keeps a single subscription even if a previous drag never ended.
                MouseMove -= JPIntersect_MouseMove;
                MouseMove += JPIntersect_MouseMove;
                _edp = _stp = point;
            }
        }

        /// <summary>
        /// Rubber-band update. A face ends up packed if any of its rectangles intersects the band.
        /// Without Ctrl, faces that no rectangle touches are unpacked, while with Ctrl the earlier
        /// selection is kept.
        /// </summary>
        private void JPIntersect_MouseMove(object sender, MouseEventArgs e)
        {
            _edp = _mouseP;
            try
            {
                for (int i = 0; i < _faceName.Count; i++)
                {
                    for (int j = 0; j < _faceName[i].RectFs.Count; j++)
                    {
                        // The rectangles are checked in order. If rect 0 misses and rect 1 hits,
                        // the face is first unpacked and then packed again, and break stops
                        // further checks of that face.
                        if (!MouseControls.IntersectRect(_faceName[i].RectFs[j].X, _faceName[i].RectFs[j].Y, _faceName[i].RectFs[j].Width, _faceName[i].RectFs[j].Height, _stp, _edp))
                        {
                            if (!_isCtrl)
                            {
                                if (_faceName[i].IsPacked)
                                {
                                    FaceName faceNameTemp =
                                        _faceName[i];
                                    faceNameTemp.IsPacked = false;
                                    _faceName[i] = faceNameTemp;
                                }
                            }
                        }
                        else
                        {
                            if (!_faceName[i].IsPacked)
                            {
                                FaceName faceNameTemp =
                                    _faceName[i];
                                faceNameTemp.IsPacked = true;
                                _faceName[i] = faceNameTemp;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure during the scan is logged and swallowed, so dragging carries on and
                // the view is still invalidated.
                Console.WriteLine("-->Intersect_MouseMove 标注:" + ex.Message);
            }
            Invalidate();
        }

        /// <summary>
        /// Ends the rubber-band drag and reports the packed faces.
        /// </summary>
        private void JP_MouseUp(object sender, MouseEventArgs e)
        {

            if (e.Button != MouseButtons.Left)
                return;
            System.Action trick = null;
            MouseMove -= JPIntersect_MouseMove;

            trick?.Invoke();
            // Builds a comma-separated list of packed face names with no trailing comma. With
            // nothing packed, an empty string is reported.
            StringBuilder output = new StringBuilder();
            foreach (FaceName item in _faceName)
            {
                if (!(item).IsPacked)
                    continue;
                output.Append(item.Name);
                output.Append(",");
            }
            if (output.Length > 0)
                output.Remove(output.Length - 1, 1);
            OutputPartContent?.Invoke(output.ToString());
            // The drag points are reset so JP_Paint stops drawing the band.
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _ctp.IsEmpty = true;
            Invalidate();
        }

        /// <summary>
        /// Leaving the control ends the drag the same way a left-button release does, whatever
        /// button is held.
        /// </summary>
        private void JP_MouseLeave(object sender, EventArgs e)
        {
            System.Action trick = null;
            MouseMove -= JPIntersect_MouseMove;
            trick?.Invoke();
            StringBuilder output = new StringBuilder();
            foreach (FaceName item in _faceName)
            {
                if (!(item).IsPacked)
                    continue;
                output.Append(item.Name);
                output.Append(",");
            }
            if (output.Length > 0)
                output.Remove(output.Length - 1, 1);
            OutputPartContent?.Invoke(output.ToString());
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _ctp.IsEmpty = true;
            Invalidate();
        }

        /// <summary>
        /// Packed faces are drawn in red and the rest in ColorString. The band rectangle is drawn
        /// only while its corners differ.
        /// </summary>
        private void JP_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < _faceName.Count; i++)
            {
                if (_faceName[i].IsPacked)
                    _faceName[i].DrawFaceName(e.Graphics, Brushes.Red, _zoom, _middleP, _centerP, false);
                else
                    _faceName[i].DrawFaceName(e.Graphics, ColorString, _zoom, _middleP, _centerP, false);
            }
            if (!SpecialPointStaticClasses.IsEquals(_stp, _edp))
                DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);

        }
        /// <summary>
        /// Returns the live _pickedList instance, so callers see and share later changes.
        /// </summary>
        public List<int> Face()
        {
            return _pickedList;
        }
        /// <summary>
        /// 判断面和之前选择的点 并将路径更改 包含覆盖标签部分
        /// </summary>
        public void SelectSurface(SurfaceDefine suf)
        {
            // Non-admin users cannot apply a surface with no contained parts, and the current
            // selection is kept. Admins clear it instead.
            if (!MultiLanguage.Setting.IsAdmin && suf.Contain.Count < 1)
                return;
            _pickedList.Clear();
            // Flattens the nested part IDs into _pickedList in first-seen order, skipping
            // duplicates.
            for (int i = 0; i < suf.Contain.Count; i++)
                for (int j = 0; j < suf.Contain[i].Count; j++)
                    if (!_pickedList.Contains(suf.Contain[i][j])) _pickedList.Add(suf.Contain[i][j]);
            // Drops IDs that no longer exist in _partsList. The i-- keeps the loop from skipping
            // the element that shifts into the removed slot.
            for (int i = 0; i < _pickedList.Count; i++)
            {
                if (!_partsList.ContainsKey(_pickedList[i]))
                {
                    _pickedList.RemoveAt(i);
                    i--;
                }
            }
            HaiViewLine();
            // The cover list is rebuilt the same way, and stays empty when the surface has no
            // cover entries.
            _coverList.Clear();
            if (suf.Cover != null)
            {
                if (suf.Cover.Count > 0)
                {
                    for (int i = 0; i < suf.Cover.Count; i++)
                        for (int j = 0; j < suf.Cover[i].Count; j++)
                            if (!_coverList.Contains(suf.Cover[i][j])) _coverList.Add(suf.Cover[i][j]);
                    for (int i = 0; i < _coverList.Count; i++)
                    {
                        if (!_partsList.ContainsKey(_coverList[i]))
                        {
                            _coverList.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            if (suf.FoldLine != null)
            {
                // The fold line needs at least two entries in suf.FoldLine, and only the first two
                // are used.
                _foldLine = new SFoldLine("1", suf.FoldLine[0], suf.FoldLine[1]);
            }
            else _foldLine.Id = "";
        }
        /// <summary>
        /// Resets the fold line Id the same way SelectSurface does when a surface has no fold line,
        /// then repaints.
        /// </summary>
        public void ClearFoldLine()
        {
            _foldLine.Id = "";
            Invalidate();
        }
        /// <summary>
        /// Serialises all parts through Parts.OutPut using the _ToOrg setting. trans receives the
        /// ID mapping that method produces.
        /// </summary>
        public string OutPut(out Dictionary<int, int> trans)
        {
            return Parts.OutPut(_partsList, _ToOrg, out trans);
        }

        /// <summary>
        /// Serialises the sign list with the same _ToOrg setting.
        /// </summary>
        public string OutPutSign()
        {
            return Signs.OutPut(_signList, _ToOrg);
        }
    }
}
