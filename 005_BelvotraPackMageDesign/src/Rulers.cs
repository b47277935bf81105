/*
 * Draws rulers along the top and left edges of a WinForms control and manages guide lines that the
 * user drags out of those rulers. The host passes zoom, origin offset and mouse position in
 * through SetValue. Every conversion uses screen = zoom * canvas + offset, and the mouse handlers
 * read that stored mouse position rather than the event's location. UnitIndex picks one of three
 * paint handlers; each draws the guides and then its matching ruler routine, which also refills
 * the tick lists that guide drags snap to. The mouse handlers run a hover, press, drag and release
 * cycle over _catchLine, _startPos and _endPos, and report each guide added, moved or removed
 * through RulerAttractPoint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Belvotra.PackMage.Design
{
    using Belvotra.PackMage.Common;
    using Belvotra.PackMage.ExtendMethod;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the guide list and drag state for one control. Only the constructor that takes a
    /// control sets _picbox, and MouseEventControl, UnitIndex and the three paint handlers all work
    /// through it.
    /// </summary>
    public class Rulers
    {
        System.Windows.Forms.Control _picbox;
        /// <summary>
        /// A value of 0 selects the inch painter, 1 the FormatUnit painter, and any other value the
        /// plain numeric one. The field's initial value of 2 matches the handler the constructor
        /// attaches. With no control attached the setter stores nothing, so the getter keeps
        /// returning the old index.
        /// </summary>
        public int UnitIndex
        {
            get { return _UnitIndex; }
            set
            {
                if(_picbox != null)
                {
                    _UnitIndex = value;
                    // Removing all three handlers first leaves a single paint handler subscribed.
                    // Using -= with a new delegate for the same method and target removes the
                    // earlier subscription, and does nothing when there is none. Nothing is
                    // invalidated here, so the switch shows at the next repaint.
                    _picbox.Paint -= new PaintEventHandler(picbox_Paint);
                    _picbox.Paint -= new PaintEventHandler(picboxInch_Paint);
                    _picbox.Paint -= new PaintEventHandler(picboxCm_Paint);
                    switch(_UnitIndex)
                    {
                        case 0:
                            _picbox.Paint += new PaintEventHandler(picboxInch_Paint);
                            break;
                        case 1:
                            _picbox.Paint += new PaintEventHandler(picboxCm_Paint);
                            break;
                        default:
                            _picbox.Paint += new PaintEventHandler(picbox_Paint);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Ruler thickness in pixels. The top and left strips, the press boxes that create guides
        /// and the inner drawing area used by the drag and release tests are all derived from it.
        /// </summary>
        public float _wide = 20f;
        /// <summary>
        /// Each guide is a two-point array. A horizontal guide has equal Y values holding its
        /// canvas position, and its X values are screen pixels (_wide to the control width at
        /// creation). A vertical guide is the mirror image. Only the canvas coordinate is scaled by
        /// zoom when the guide is drawn or hit-tested.
        /// </summary>
        public List<PointF[]> _lines = new List<PointF[]>();
        /// <summary>
        /// Called with false when a press grabs a guide or hits a ruler box, and with true on
        /// release, so the host can pause its own mouse handling during the gesture.
        /// </summary>
        public Action<bool> outsideMouseEventControl = null;
        /// <summary>
        /// Both snap delegates receive the guide's stored canvas coordinate and the screen start
        /// and current end of the drag. A non-empty result replaces _endPos. PointF.Empty, which
        /// includes a real point at 0,0, falls back to snapping to ruler ticks.
        /// </summary>
        public Func<float, PointF, PointF, PointF> vCatchLineDlg = null;
        public Func<float, PointF, PointF, PointF> hCatchLineDlg = null;
        /// <summary>
        /// The arguments are guide index, an action code, an axis code and a point. The code passes
        /// action 0 on creation, 1 after a committed move and 2 on removal. It passes axis 2 for
        /// horizontal guides, 1 for vertical ones and 0 with removals.
        /// </summary>
        public Action<int, int, int, PointF> RulerAttractPoint = null;
        /// <summary>
        /// The label formatters are public delegates so a host can replace the text. FormatUnit
        /// serves the UnitIndex 1 painter and DrawCmRulers. InchFormatUnit serves the inch painter
        /// and DrawInchRulers; its default hands the value to ToInchString with "1/32".
        /// </summary>
        public Func<float, string> FormatUnit = f => f.ToString("0.000#");
        public Func<float, string> InchFormatUnit = f => f.ToInchString("1/32");

        /// <summary>
        /// Turns off guide drawing in all three painters; the rulers are still drawn.
        /// </summary>
        public bool _drawRulerLine = true;

        int _UnitIndex = 2;

        /// <summary>
        /// Set by a press that grabs a guide or hits a ruler box, and cleared on release. This
        /// class only writes it.
        /// </summary>
        public bool CatchRuler = false;

        /// <summary>
        /// _band is passed to MouseCatch.CatchLine in every hover test. _zoom, _pto and _mouse are
        /// assigned only in SetValue. _catchLine is the index of the hovered or dragged guide, or
        /// -1 for none.
        /// </summary>
        float _band = 3;
        float _zoom = 1f;
        PointF _pto = PointF.Empty, _mouse = PointF.Empty;
        int _catchLine = -1;

        /// <summary>
        /// A press on the top or left ruler box arms these flags. The first left-button move inside
        /// the drawing area consumes them, and that is when the guide is actually added to the
        /// list.
        /// </summary>
        bool _HCreate = false;
        bool _VCreate = false;
        /// <summary>
        /// Remembers that outsideMouseEventControl(false) was issued, so release re-enables host
        /// events only in that case.
        /// </summary>
        bool _removeMouseEvent = false;
        /// <summary>
        /// Marks that the current drag position snapped to a ruler tick; the painters then show the
        /// live label in red.
        /// </summary>
        bool _scaleRed = false;
        /// <summary>
        /// The ticks drawn by the last ruler paint: horizontal ruler, then vertical. Vertical
        /// guides snap to the first list and horizontal guides to the second. The lists stay empty
        /// until a ruler has been painted, and they change whenever UnitIndex changes the ruler
        /// routine.
        /// </summary>
        List<float> _hScaleList = new List<float>();
        List<float> _vScaleList = new List<float>();

        /// <summary>
        /// Leaves _picbox null, so UnitIndex assignments are ignored. The Draw*Rulers routines do
        /// not use _picbox and can still be called with any Graphics.
        /// </summary>
        public Rulers() { }

        /// <summary>
        /// Attaches the plain numeric painter, matching the initial UnitIndex of 2. Mouse handling
        /// stays off until MouseEventControl(true) is called.
        /// </summary>
        public Rulers(System.Windows.Forms.Control picboxControl)
        {
            _picbox = picboxControl;
            _picbox.Paint += new PaintEventHandler(picbox_Paint);
        }

        public void MouseEventControl(bool control)
        {
            // Unsubscribing first keeps at most one copy of each handler, so repeated calls with
            // true do not make events fire twice.
            _picbox.MouseDown -= new MouseEventHandler(picbox_MouseDown);
            _picbox.MouseUp -= new MouseEventHandler(picbox_MouseUp);
            _picbox.MouseMove -= new MouseEventHandler(picbox_MouseMove);
            if (control)
            {
                _picbox.MouseDown += new MouseEventHandler(picbox_MouseDown);
                _picbox.MouseUp += new MouseEventHandler(picbox_MouseUp);
                _picbox.MouseMove += new MouseEventHandler(picbox_MouseMove);
            }
            else
            {
                _picbox.MouseDown -= new MouseEventHandler(picbox_MouseDown);
                _picbox.MouseUp -= new MouseEventHandler(picbox_MouseUp);
                _picbox.MouseMove -= new MouseEventHandler(picbox_MouseMove);
            }
        }

        /// <summary>
        /// Drops the hover or drag selection without touching the guides; the next hover move
        /// computes it again.
        /// </summary>
        public void ClearCatchLine()
        {
            this._catchLine = -1;
        }

        /// <summary>
        /// Reports every guide as removed, in index order with its first point, while the list is
        /// still intact, and only then empties it.
        /// </summary>
        public void ClearLines()
        {
            _catchLine = -1;
            if(RulerAttractPoint != null)
            {
                for(int i = 0;i < _lines.Count;i++)
                    RulerAttractPoint(i, 2, 0, _lines[i][0]);
            }
            _lines.Clear();
        }

        /// <summary>
        /// Screen points whose difference along the guide's moving axis is the pending drag offset.
        /// The painters add it in pixels, and MouseUp converts it to canvas units by dividing by
        /// zoom. Equal points mean no offset.
        /// </summary>
        PointF _startPos = PointF.Empty, _endPos = PointF.Empty;
        /// <summary>
        /// The mouse handlers read _mouse, not the event location, so the host has to call this
        /// with the current position for hit tests to follow the pointer. The painters also draw
        /// the ruler mouse markers from it.
        /// </summary>
        public void SetValue(float zoom,PointF pto, PointF pt)
        {
            this._zoom = zoom;
            this._pto = pto;
            this._mouse = pt;
        }

        /// <summary>
        /// Handles left presses only. The guide grab and the two ruler boxes are checked
        /// independently, so more than one branch can act on the same press.
        /// </summary>
        private void picbox_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // _catchLine comes from the last hover move, so a press only grabs a guide the
                    // pointer was already over.
                    if(_catchLine > -1)
                    {
                        CatchRuler = true;
                        if(outsideMouseEventControl != null)
                        {
                            outsideMouseEventControl(false);
                            _removeMouseEvent = true;
                        }
                        var f = _lines[_catchLine];
                        // Start and end are set to the same screen point: the mouse position along
                        // the guide and the guide's zoomed position across it. The offset stays
                        // zero until the pointer moves. Example: zoom 2, _pto.Y 40 and stored Y 10
                        // give a start Y of 2*10 + 40 = 60.
                        if(f[0].Y == f[1].Y)
                        {
                            float pos;
                            _startPos.X = _endPos.X = pos = _mouse.X;
                            _startPos.Y = _endPos.Y = pos = _zoom * _lines[_catchLine][0].Y + _pto.Y;
                        }
                        if(f[0].X == f[1].X)
                        {
                            float pos;
                            _startPos.X =_endPos.X = pos = _zoom * _lines[_catchLine][0].X + _pto.X;
                            _startPos.Y = _endPos.Y = pos = _mouse.Y;
                        }
                    }
                    // A press that CatchBox matches against the top-ruler box given here only arms
                    // _HCreate. The guide itself is added on the first drag move.
                    if (MouseCatch.CatchBox(_wide, 0, _picbox.Width - _wide, _wide, _mouse))
                    {
                        CatchRuler = true;
                        if(outsideMouseEventControl != null)
                        {
                            outsideMouseEventControl(false);
                            _removeMouseEvent = true;
                        }
                        _HCreate = true;
                    }
                    // The same check against the left-ruler box arms a vertical guide.
                    if (MouseCatch.CatchBox(0, _wide, _wide, _picbox.Height - _wide, _mouse))
                    {
                        CatchRuler = true;
                        if(outsideMouseEventControl != null)
                        {
                            outsideMouseEventControl(false);
                            _removeMouseEvent = true;
                        }
                        _VCreate = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// A left release either commits or deletes the caught guide, then resets all press state.
        /// </summary>
        private void picbox_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    _scaleRed = false;
                    if (_catchLine > -1)
                    {
                        // Releasing inside the drawing area moves the guide by the offset in
                        // canvas units. Example: start Y 60, end Y 100 and zoom 2 add 40 / 2 = 20
                        // to both Y values.
                        if (MouseCatch.CatchBox(_wide, _wide, _picbox.Width - _wide, _picbox.Height - _wide, _mouse))
                        {
                            var f = _lines[_catchLine];
                            if (f[0].Y == f[1].Y)
                            {
                                f[0].Y += (_endPos.Y - _startPos.Y) / _zoom;
                                f[1].Y += (_endPos.Y - _startPos.Y) / _zoom;
                                if(RulerAttractPoint != null)
                                    RulerAttractPoint(_catchLine, 1, 2, f[0]);
                            }
                            if (f[0].X == f[1].X)
                            {
                                f[0].X += (_endPos.X - _startPos.X) / _zoom;
                                f[1].X += (_endPos.X - _startPos.X) / _zoom;
                                if(RulerAttractPoint != null)
                                    RulerAttractPoint(_catchLine, 1, 1, f[0]);
                            }
                            // f is the list's own array, so the edits above have already changed
                            // the guide; this stores the same reference back.
                            _lines[_catchLine] = f;
                        }
                        else
                        {
                            // Releasing over a ruler or outside the drawing area deletes the
                            // guide, which is how a guide is dragged away. Listeners get action 2
                            // with PointF.Empty before the index disappears, and every later guide
                            // moves down one index.
                            if(RulerAttractPoint != null)
                                RulerAttractPoint(_catchLine, 2, 0, PointF.Empty);
                            _lines.RemoveAt(_catchLine);
                            _catchLine = -1;
                        }
                    }
                    CatchRuler = false;
                    _HCreate = _VCreate = false;
                    // Host mouse events are restored only if this class suspended them on the
                    // press.
                    if(outsideMouseEventControl != null)
                    {
                        if(_removeMouseEvent)
                        {
                            outsideMouseEventControl(true);
                            _removeMouseEvent = false;
                        }
                    }
                    // Clearing both points zeroes the offset, so the next paint draws every guide
                    // at its committed position.
                    _endPos = _startPos = PointF.Empty;
                    break;
            }
        }

        /// <summary>
        /// With no button pressed, hit-tests the guides to choose _catchLine and the cursor. With
        /// the left button, drags the caught guide or creates a new one from an armed ruler.
        /// </summary>
        private void picbox_MouseMove(object sender, MouseEventArgs e)
        {
            PointF[] f;
            switch (e.Button)
            {
                case MouseButtons.None:
                    double dist = -1;
                    float x1 = 0, x2 = 0, y1 = 0, y2 = 0;
                    // Each guide's canvas coordinate is converted to screen before
                    // MouseCatch.CatchLine tests it against _mouse with _band. A guide with equal
                    // X and equal Y takes only the horizontal branch.
                    for (int i = 0; i < _lines.Count; i++)
                    {
                        if (_lines[i][0].Y == _lines[i][1].Y)
                        {
                            y1 = _zoom * _lines[i][0].Y + _pto.Y;
                            y2 = _zoom * _lines[i][1].Y + _pto.Y;
                            if (MouseCatch.CatchLine(new PointF(_lines[i][0].X, y1), new PointF(_lines[i][1].X, y2), _mouse, _band))
                            {
                                // The first accepted guide seeds dist. A later accepted guide
                                // replaces it only when its |stored coordinate − mouse coordinate|
                                // is strictly smaller, so on a tie the lower index stays caught.
                                if (dist < 0)
                                {
                                    dist = Math.Abs(_lines[i][0].Y - _mouse.Y);
                                    // The HSplit cursor marks a horizontal guide and VSplit a
                                    // vertical one. The cursor goes back to Default only when a
                                    // hover finds no guide.
                                    _picbox.Cursor = Cursors.HSplit;
                                    _catchLine = i;
                                }
                                if (dist > -1 && dist > Math.Abs(_lines[i][0].Y - _mouse.Y))
                                {
                                    dist = Math.Abs(_lines[i][0].Y - _mouse.Y);
                                    _picbox.Cursor = Cursors.HSplit;
                                    _catchLine = i;
                                }
                            }
                        }
                        else if (_lines[i][0].X == _lines[i][1].X)
                        {
                            x1 = _zoom * _lines[i][0].X + _pto.X;
                            x2 = _zoom * _lines[i][1].X + _pto.X;
                            if (MouseCatch.CatchLine(new PointF(x1, _lines[i][0].Y), new PointF(x2, _lines[i][1].Y), _mouse, _band))
                            {
                                if (dist < 0)
                                {
                                    dist = Math.Abs(_lines[i][0].X - _mouse.X);
                                    _picbox.Cursor = Cursors.VSplit;
                                    _catchLine = i;
                                }
                                if (dist > -1 && dist > Math.Abs(_lines[i][0].X - _mouse.X))
                                {
                                    dist = Math.Abs(_lines[i][0].X - _mouse.X);
                                    _picbox.Cursor = Cursors.VSplit;
                                    _catchLine = i;
                                }

                            }
                        }
                    }
                    // Repaints on every hover move, whether or not a guide is caught, so the
                    // dotted mouse markers in the rulers follow the pointer. When nothing is
                    // caught, the selection and cursor are reset first.
                    if (dist > -1)
                    {
                        _picbox.Invalidate();
                    }
                    else
                    {
                        this._catchLine = -1;
                        _picbox.Cursor = Cursors.Default;
                        _picbox.Invalidate();
                    }
                    break;
                case MouseButtons.Left:
                    // Drag updates happen only while the pointer is inside the drawing area.
                    // Outside it _endPos keeps its last value, and a release there deletes a
                    // caught guide.
                    if (MouseCatch.CatchBox(_wide, _wide, _picbox.Width - _wide, _picbox.Height - _wide, _mouse))
                    {
                        // _catchLine cannot change during a drag because hover tests run only when
                        // no button is pressed.
                        if (_catchLine > -1)
                        {
                            // The mouse is the raw end point; a snap delegate or a ruler tick may
                            // then override it.
                            _endPos = _mouse;
                            _scaleRed = false;
                            if (_lines[_catchLine][0].Y == _lines[_catchLine][1].Y)
                            {
                                var ct = PointF.Empty;
                                if(hCatchLineDlg != null)
                                {
                                    ct = hCatchLineDlg(_lines[_catchLine][0].Y, this._startPos, this._endPos);
                                }
                                // Fallback snapping tests the prospective canvas Y against each
                                // vertical-ruler tick, within ±1/zoom canvas units, which is one
                                // screen pixel; the first matching tick wins. Example: zoom 2,
                                // stored Y 10 and a 41 px offset give 30.5, which is within 0.5 of
                                // tick 30, so it snaps.
                                if(ct.IsEmpty)
                                {
                                    for(int i = 0;i < _vScaleList.Count;i++)
                                    {
                                        if(_lines[_catchLine][0].Y + (_endPos.Y - _startPos.Y) / _zoom >= _vScaleList[i] - 1 / _zoom
                                            && _lines[_catchLine][0].Y + (_endPos.Y - _startPos.Y) / _zoom <= _vScaleList[i] + 1 / _zoom)
                                        {
                                            // Setting the end to the tick's screen position makes
                                            // the start-to-end difference exactly the offset that
                                            // lands the guide on the tick when it is committed.
                                            _endPos.Y = _zoom * _vScaleList[i] + _pto.Y;
                                            _scaleRed = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                    _endPos = ct;
                            }
                            else if (_lines[_catchLine][0].X == _lines[_catchLine][1].X)
                            {
                                var ep = PointF.Empty;
                                if(vCatchLineDlg != null)
                                {
                                    ep = vCatchLineDlg(_lines[_catchLine][0].X, this._startPos, this._endPos);
                                }
                                // Mirrors the horizontal case, using X coordinates and the
                                // horizontal ruler's ticks.
                                if(ep.IsEmpty)
                                {
                                    for(int i = 0;i < _hScaleList.Count;i++)
                                    {
                                        if(_lines[_catchLine][0].X + (_endPos.X - _startPos.X) / _zoom >= _hScaleList[i] - 1 / _zoom
                                            && _lines[_catchLine][0].X + (_endPos.X - _startPos.X) / _zoom <= _hScaleList[i] + 1 / _zoom)
                                        {
                                            _endPos.X = _zoom * _hScaleList[i] + _pto.X;
                                            _scaleRed = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                    _endPos = ep;
                            }
                        }
                        // Creation runs after the drag block above and resets start and end to one
                        // point, so the new guide begins with no offset. Its canvas Y is the value
                        // under the ruler edge: zoom 2 and _pto.Y 40 give (20 − 40) / 2 = −10.
                        // Releasing at screen y 120 commits −10 + 100 / 2 = 40, and 2*40 + 40 =
                        // 120 lands on the pointer.
                        if (_HCreate)
                        {
                            // The new index equals the current count, which is the slot Add fills.
                            _catchLine = _lines.Count;
                            this._endPos = this._startPos = new PointF(_mouse.X, _wide);
                            f = new PointF[2];
                            f[0].X = _wide;
                            f[1].X = _picbox.Width;
                            float x;
                            f[0].Y = f[1].Y = x = (_wide - _pto.Y) / _zoom;
                            _lines.Add(f);
                            if(RulerAttractPoint != null)
                                RulerAttractPoint(_catchLine, 0, 2, f[0]);
                            _picbox.Cursor = Cursors.HSplit;
                            // Clearing the flag makes creation happen once per press; the rest of
                            // the drag moves this guide through _catchLine.
                            _HCreate = false;
                        }
                        // The vertical twin takes its canvas X from the left ruler edge and spans
                        // screen Y from _wide to the control height.
                        if (_VCreate)
                        {
                            _catchLine = _lines.Count;
                            this._endPos = this._startPos = new PointF(_wide, _mouse.Y);
                            f = new PointF[2];
                            float y;
                            f[0].X = f[1].X = y = (_wide - _pto.X) / _zoom;
                            f[0].Y = _wide;
                            f[1].Y = _picbox.Height;
                            _lines.Add(f);
                            if(RulerAttractPoint != null)
                                RulerAttractPoint(_catchLine, 0, 1, f[0]);
                            _picbox.Cursor = Cursors.VSplit;
                            _VCreate = false;
                        }
                        _picbox.Invalidate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Plain numeric painter. It draws the guides first and then DrawRulers; guide labels use
        /// the fixed format 0.0# on the canvas value.
        /// </summary>
        private void picbox_Paint(object sender, PaintEventArgs e)
        {
            if (_drawRulerLine)
            {
                float x1 = 0, x2 = 0, y1 = 0, y2 = 0;
                for (int i = 0; i < _lines.Count; i++)
                {
                    // The caught guide is drawn solid red at its stored position plus the live
                    // drag offset, and its label shows the value a release would commit; the label
                    // is red only while snapped. Every other guide is drawn dotted blue at its
                    // stored position with a grey label.
                    if (i == _catchLine)
                    {
                        Pen pen = new Pen(Color.Red, 0.01f);
                        if (_lines[i][0].Y == _lines[i][1].Y)
                        {
                            y1 = _zoom * _lines[i][0].Y + _pto.Y + (_endPos.Y - _startPos.Y);
                            y2 = _zoom * _lines[i][1].Y + _pto.Y + (_endPos.Y - _startPos.Y);
                            // Only the canvas coordinate is zoomed. The start X is used as stored,
                            // and the line ends at the control's current width rather than at the
                            // stored end X.
                            e.Graphics.DrawLine(pen, _lines[i][0].X, y1, _picbox.Width, y2);
                            e.Graphics.DrawString((_lines[i][0].Y + (_endPos.Y - _startPos.Y) / _zoom).ToString("0.0#"), new Font("Tahoma", 8f), _scaleRed ? Brushes.Red : Brushes.Gray, _lines[i][0].X, y1);
                        }
                        if (_lines[i][0].X == _lines[i][1].X)
                        {
                            x1 = _zoom * _lines[i][0].X + _pto.X + (_endPos.X - _startPos.X);
                            x2 = _zoom * _lines[i][1].X + _pto.X + (_endPos.X - _startPos.X);
                            e.Graphics.DrawLine(pen, x1, _lines[i][0].Y, x2, _picbox.Height);
                            e.Graphics.DrawString((_lines[i][0].X + (_endPos.X - _startPos.X) / _zoom).ToString("0.0#"), new Font("Tahoma", 8f), _scaleRed ? Brushes.Red : Brushes.Gray, x1, _lines[i][0].Y);
                        }
                    }
                    else
                    {
                        // Non-caught guides ignore _startPos and _endPos, so only the dragged
                        // guide moves on screen during a drag.
                        Pen pen = new Pen(Color.DodgerBlue, 0.01f);
                        pen.DashStyle = DashStyle.Dot;
                        if (_lines[i][0].Y == _lines[i][1].Y)
                        {
                            y1 = _zoom * _lines[i][0].Y + _pto.Y;
                            y2 = _zoom * _lines[i][1].Y + _pto.Y;
                            e.Graphics.DrawLine(pen, _lines[i][0].X, y1, _picbox.Width, y2);
                            e.Graphics.DrawString(_lines[i][0].Y.ToString("0.0#"), new Font("Tahoma", 8f), Brushes.Gray, _lines[i][0].X, y1);
                        }
                        if (_lines[i][0].X == _lines[i][1].X)
                        {
                            x1 = _zoom * _lines[i][0].X + _pto.X;
                            x2 = _zoom * _lines[i][1].X + _pto.X;
                            e.Graphics.DrawLine(pen, x1, _lines[i][0].Y, x2, _picbox.Height);
                            e.Graphics.DrawString(_lines[i][0].X.ToString("0.0#"), new Font("Tahoma", 8f), Brushes.Gray, x1, _lines[i][0].Y);
                        }
                    }
                }
            }
            // The rulers are painted last, so their white strips cover anything drawn under them.
            this.DrawRulers(e.Graphics, this._picbox.Width, this._picbox.Height, this._zoom, this._pto, this._mouse);
        }

        /// <summary>
        /// Inch painter. The guide drawing matches the plain one, but labels pass through
        /// ExtendMethod.mm2Inch and InchFormatUnit, and DrawInchRulers draws the scale.
        /// </summary>
        private void picboxInch_Paint(object sender, PaintEventArgs e)
        {
            if (_drawRulerLine)
            {
                float x1 = 0, x2 = 0, y1 = 0, y2 = 0;
                for (int i = 0; i < _lines.Count; i++)
                {
                    if (i == _catchLine)
                    {
                        Pen pen = new Pen(Color.Red, 0.01f);
                        if (_lines[i][0].Y == _lines[i][1].Y)
                        {
                            y1 = _zoom * _lines[i][0].Y + _pto.Y + (_endPos.Y - _startPos.Y);
                            y2 = _zoom * _lines[i][1].Y + _pto.Y + (_endPos.Y - _startPos.Y);
                            e.Graphics.DrawLine(pen, _lines[i][0].X, y1, _picbox.Width, y2);
                            // The live label converts the prospective canvas value, stored value
                            // plus offset / zoom, before formatting it.
                            e.Graphics.DrawString(InchFormatUnit(Belvotra.PackMage.ExtendMethod.ExtendMethod.mm2Inch((_lines[i][0].Y + (_endPos.Y - _startPos.Y) / _zoom))), new Font("Tahoma", 8f), _scaleRed ? Brushes.Red : Brushes.Gray, _lines[i][0].X, y1);
                        }
                        if (_lines[i][0].X == _lines[i][1].X)
                        {
                            x1 = _zoom * _lines[i][0].X + _pto.X + (_endPos.X - _startPos.X);
                            x2 = _zoom * _lines[i][1].X + _pto.X + (_endPos.X - _startPos.X);
                            e.Graphics.DrawLine(pen, x1, _lines[i][0].Y, x2, _picbox.Height);
                            e.Graphics.DrawString(InchFormatUnit(Belvotra.PackMage.ExtendMethod.ExtendMethod.mm2Inch((_lines[i][0].X + (_endPos.X - _startPos.X) / _zoom))), new Font("Tahoma", 8f), _scaleRed ? Brushes.Red : Brushes.Gray, x1, _lines[i][0].Y);
                        }
                    }
                    else
                    {
                        Pen pen = new Pen(Color.DodgerBlue, 0.01f);
                        pen.DashStyle = DashStyle.Dot;
                        if (_lines[i][0].Y == _lines[i][1].Y)
                        {
                            y1 = _zoom * _lines[i][0].Y + _pto.Y;
                            y2 = _zoom * _lines[i][1].Y + _pto.Y;
                            e.Graphics.DrawLine(pen, _lines[i][0].X, y1, _picbox.Width, y2);
                            e.Graphics.DrawString(InchFormatUnit(Belvotra.PackMage.ExtendMethod.ExtendMethod.mm2Inch(_lines[i][0].Y)), new Font("Tahoma", 8f), Brushes.Gray, _lines[i][0].X, y1);
                        }
                        if (_lines[i][0].X == _lines[i][1].X)
                        {
                            x1 = _zoom * _lines[i][0].X + _pto.X;
                            x2 = _zoom * _lines[i][1].X + _pto.X;
                            e.Graphics.DrawLine(pen, x1, _lines[i][0].Y, x2, _picbox.Height);
                            e.Graphics.DrawString(InchFormatUnit(Belvotra.PackMage.ExtendMethod.ExtendMethod.mm2Inch(_lines[i][0].X)), new Font("Tahoma", 8f), Brushes.Gray, x1, _lines[i][0].Y);
                        }
                    }
                }
            }
            this.DrawInchRulers(e.Graphics, this._picbox.Width, this._picbox.Height, this._zoom, this._pto, this._mouse);
        }

        /// <summary>
        /// Painter for UnitIndex 1. Guide labels pass through FormatUnit without conversion (format
        /// 0.000# by default), and DrawCmRulers draws the scale.
        /// </summary>
        private void picboxCm_Paint(object sender, PaintEventArgs e)
        {
            if (_drawRulerLine)
            {
                float x1 = 0, x2 = 0, y1 = 0, y2 = 0;
                for (int i = 0; i < _lines.Count; i++)
                {
                    if (i == _catchLine)
                    {
                        Pen pen = new Pen(Color.Red, 0.01f);
                        if (_lines[i][0].Y == _lines[i][1].Y)
                        {
                            y1 = _zoom * _lines[i][0].Y + _pto.Y + (_endPos.Y - _startPos.Y);
                            y2 = _zoom * _lines[i][1].Y + _pto.Y + (_endPos.Y - _startPos.Y);
                            e.Graphics.DrawLine(pen, _lines[i][0].X, y1, _picbox.Width, y2);
                            e.Graphics.DrawString(FormatUnit((_lines[i][0].Y + (_endPos.Y - _startPos.Y) / _zoom)), new Font("Tahoma", 8f), _scaleRed ? Brushes.Red : Brushes.Gray, _lines[i][0].X, y1);
                        }
                        if (_lines[i][0].X == _lines[i][1].X)
                        {
                            x1 = _zoom * _lines[i][0].X + _pto.X + (_endPos.X - _startPos.X);
                            x2 = _zoom * _lines[i][1].X + _pto.X + (_endPos.X - _startPos.X);
                            e.Graphics.DrawLine(pen, x1, _lines[i][0].Y, x2, _picbox.Height);
                            e.Graphics.DrawString(FormatUnit((_lines[i][0].X + (_endPos.X - _startPos.X) / _zoom)), new Font("Tahoma", 8f), _scaleRed ? Brushes.Red : Brushes.Gray, x1, _lines[i][0].Y);
                        }
                    }
                    else
                    {
                        Pen pen = new Pen(Color.DodgerBlue, 0.01f);
                        pen.DashStyle = DashStyle.Dot;
                        if (_lines[i][0].Y == _lines[i][1].Y)
                        {
                            y1 = _zoom * _lines[i][0].Y + _pto.Y;
                            y2 = _zoom * _lines[i][1].Y + _pto.Y;
                            e.Graphics.DrawLine(pen, _lines[i][0].X, y1, _picbox.Width, y2);
                            e.Graphics.DrawString(FormatUnit(_lines[i][0].Y), new Font("Tahoma", 8f), Brushes.Gray, _lines[i][0].X, y1);
                        }
                        if (_lines[i][0].X == _lines[i][1].X)
                        {
                            x1 = _zoom * _lines[i][0].X + _pto.X;
                            x2 = _zoom * _lines[i][1].X + _pto.X;
                            e.Graphics.DrawLine(pen, x1, _lines[i][0].Y, x2, _picbox.Height);
                            e.Graphics.DrawString(FormatUnit(_lines[i][0].X), new Font("Tahoma", 8f), Brushes.Gray, x1, _lines[i][0].Y);
                        }
                    }
                }
            }
            this.DrawCmRulers(e.Graphics, this._picbox.Width, this._picbox.Height, this._zoom, this._pto, this._mouse);
        }

        /// <summary>
        /// Draws both rulers for a view of the given size and records each drawn tick in the snap
        /// lists. Tick index i sits at screen pto + i / factor * zoom, so neighbouring ticks are
        /// zoom / factor pixels apart. Multiples of 100 get a full tick and label, multiples of 50
        /// a half tick, and multiples of 10 and 5 shorter ones; other indices draw nothing.
        /// </summary>
        public void DrawRulers(Graphics g, float width, float height, float zoom, PointF pto, PointF pt)
        {
            float mod = 100;

            // Clears both strips and draws their borders and corner lines before any tick.
            g.FillRectangle(Brushes.White, 0, 0, width, _wide);
            g.FillRectangle(Brushes.White, 0, 0, _wide, height);
            g.DrawLine(Pens.Black, _wide, _wide, width, _wide);
            g.DrawLine(Pens.Black, _wide, _wide, _wide, height);
            g.DrawLine(Pens.Gray, 0, _wide, _wide, _wide);
            g.DrawLine(Pens.Gray, _wide, 0, _wide, _wide);

            float pos = 0;

            // Example: zoom 3 gives factor 2, so ticks step 0.5 canvas units (1.5 px) and labels
            // appear every 50 units. Zoom 1 gives factor 1, with labels every 100 units.
            float factor = ToOneTwoFiveOf(zoom);

            _hScaleList.Clear();
            // The start index solves pto.X + i / factor * zoom = _wide and truncates toward zero,
            // so the loop begins at or near the ruler's inner edge. Positions left of _wide are
            // skipped.
            int i = (int)((_wide - pto.X) * factor / zoom);

            for (;; i++)
            {
                pos = pto.X + i / factor * zoom;
                if (pos < _wide)
                {
                    continue;
                }
                // The loop stops at the first index past the width, before drawing it, so no tick
                // beyond the view is drawn.
                if (pos > width)
                {
                    break;
                }
                // i is compared as a float. For negative indices C# % returns a negative remainder
                // or zero, so only true multiples match.
                if (0 == i % mod)
                {
                    g.DrawLine(Pens.Black, pos, 0, pos, _wide);
                    // Labels show i / factor with default number formatting, placed at the tick's
                    // top-left.
                    g.DrawString((i / factor).ToString(), new Font("Tahoma", 8f), Brushes.Black, pos, 0);
                    // The canvas value i / factor is stored, not the index itself.
                    _hScaleList.Add(i / factor);
                }
                else if (0 == i % (mod / 2))
                {
                    g.DrawLine(Pens.Black, pos, _wide / 2, pos, _wide);
                    _hScaleList.Add(i / factor);
                }
                else if (0 == i % (mod / 10))
                {
                    g.DrawLine(Pens.Black, pos, _wide * 2 / 3, pos, _wide);
                    _hScaleList.Add(i / factor);
                }
                else if(0 == i % (mod/20))
                {
                    g.DrawLine(Pens.Black, pos, _wide * 5 / 6, pos, _wide);
                    _hScaleList.Add(i / factor);
                }
            }

            _vScaleList.Clear();
            // The vertical ruler repeats the scheme along Y against the height, with labels drawn
            // vertically at x = −2.
            i = (int)((_wide - pto.Y) * factor / zoom);

            for(;;i++)
            {
                pos = pto.Y + i / factor * zoom;
                if (pos < _wide)
                {
                    continue;
                }
                if (pos > height)
                {
                    break;
                }
                if (0 == i % mod)
                {
                    g.DrawLine(Pens.Black, 0, pos, _wide, pos);
                    g.DrawString((i / factor).ToString(), new Font("Tahoma", 8f), Brushes.Black, -2, pos, new StringFormat(StringFormatFlags.DirectionVertical));
                    _vScaleList.Add(i / factor);
                }
                else if (0 == i % (mod / 2))
                {
                    g.DrawLine(Pens.Black, _wide / 2, pos, _wide, pos);
                    _vScaleList.Add(i / factor);
                }
                else if(0 == i % (mod / 10))
                {
                    g.DrawLine(Pens.Black, _wide * 2 / 3, pos, _wide, pos);
                    _vScaleList.Add(i / factor);
                }
                else if(0 == i % (mod/20))
                {
                    g.DrawLine(Pens.Black, _wide * 5 / 6, pos, _wide, pos);
                    _vScaleList.Add(i / factor);
                }
            }

            // Dotted marker lines show the mouse position in each ruler, drawn only when the mouse
            // is past the ruler edge on that axis.
            Pen dashLinePen = new Pen(Color.Black);
            dashLinePen.DashStyle = DashStyle.Dot;
            if(pt.X > _wide)
                g.DrawLine(dashLinePen, pt.X, 0, pt.X, _wide);
            if(pt.Y > _wide)
                g.DrawLine(dashLinePen, 0, pt.Y, _wide, pt.Y);
        }

        /// <summary>
        /// Inch variant. It takes factor from ToBinaryOf and splits each index i into sub-steps i +
        /// j/100 for j = 0, 5 … 95. Each sub-step's value is (i + j/100) / 25.4, and a tick is
        /// drawn only where that float's remainder by 10, 5, 1 or 0.5 is exactly zero. The value
        /// stored for snapping is (i + j/100) / factor.
        /// </summary>
        public void DrawInchRulers(Graphics g, float width, float height, float zoom, PointF pto, PointF pt)
        {
            float mod = 10;

            g.FillRectangle(Brushes.White, 0, 0, width, _wide);
            g.FillRectangle(Brushes.White, 0, 0, _wide, height);
            g.DrawLine(Pens.Black, _wide, _wide, width, _wide);
            g.DrawLine(Pens.Black, _wide, _wide, _wide, height);
            g.DrawLine(Pens.Gray, 0, _wide, _wide, _wide);
            g.DrawLine(Pens.Gray, _wide, 0, _wide, _wide);

            float pos = 0;
            float value = 0;

            // Example: zoom 0.3 gives factor 0.25 and zoom 5 gives factor 4.
            float factor = ToBinaryOf(zoom);

            _hScaleList.Clear();
            int i = (int)((_wide - pto.X) * factor / zoom);

            for (;;)
            {
                for(int j = 0;j < 100;j+=5)
                {
                    // value feeds only the tick tests and labels; screen positions and snap values
                    // use i + j/100 divided by factor.
                    value = (i + j / 100f) / 25.4f;
                    pos = pto.X + ((i +  j / 100f) / factor * zoom);
                    if (pos < _wide)
                    {
                        continue;
                    }
                    if (0 == value % mod)
                    {
                        g.DrawLine(Pens.Black, pos, 0, pos, _wide);
                        // The label text is value / factor formatted through InchFormatUnit.
                        g.DrawString(InchFormatUnit(value / factor), new Font("Tahoma", 8f), Brushes.Black, pos, 0);
                        _hScaleList.Add((i + j / 100f) / factor);
                    }
                    else if (0 == value % (mod / 2))
                    {
                        g.DrawLine(Pens.Black, pos, _wide / 2, pos, _wide);
                        _hScaleList.Add((i + j / 100f) / factor);
                    }
                    else if (0 == value % (mod / 10))
                    {
                        g.DrawLine(Pens.Black, pos, _wide * 2 / 3, pos, _wide);
                        _hScaleList.Add((i + j / 100f) / factor);
                    }
                    else if (0 == value % (mod / 20))
                    {
                        g.DrawLine(Pens.Black, pos, _wide * 5 / 6, pos, _wide);
                        _hScaleList.Add((i + j / 100f) / factor);
                    }
                }
                // The width test runs once after the whole inner pass, using the last sub-step's
                // position, so that final pass can place ticks beyond the width.
                if (pos > width)
                {
                    break;
                }
                i++;
            }

            _vScaleList.Clear();
            i = (int)((_wide - pto.Y) * factor / zoom);

            // The vertical pass uses the same sub-step scheme, measured against the height.
            for (;;)
            {
                for(var j = 0;j < 100;j+=5)
                {
                    value = (i + j / 100f) / 25.4f;
                    pos = pto.Y + ((i + j / 100f) / factor * zoom);
                    if (pos < _wide)
                    {
                        continue;
                    }
                    if (0 == value % mod)
                    {
                        g.DrawLine(Pens.Black, 0, pos, _wide, pos);
                        g.DrawString(InchFormatUnit(value / factor), new Font("Tahoma", 8f), Brushes.Black, -2, pos, new StringFormat(StringFormatFlags.DirectionVertical));
                        _vScaleList.Add((i + j / 100f) / factor);
                    }
                    else if (0 == value % (mod / 2))
                    {
                        g.DrawLine(Pens.Black, _wide / 2, pos, _wide, pos);
                        _vScaleList.Add((i + j / 100f) / factor);
                    }
                    else if (0 == value % (mod / 10))
                    {
                        g.DrawLine(Pens.Black, _wide * 2 / 3, pos, _wide, pos);
                        _vScaleList.Add((i + j / 100f) / factor);
                    }
                    else if (0 == value % (mod / 20))
                    {
                        g.DrawLine(Pens.Black, _wide * 5 / 6, pos, _wide, pos);
                        _vScaleList.Add((i + j / 100f) / factor);
                    }
                }
                if (pos > height)
                {
                    break;
                }
                i++;
            }

            Pen dashLinePen = new Pen(Color.Black);
            dashLinePen.DashStyle = DashStyle.Dot;
            if (pt.X > _wide)
                g.DrawLine(dashLinePen, pt.X, 0, pt.X, _wide);
            if (pt.Y > _wide)
                g.DrawLine(dashLinePen, 0, pt.Y, _wide, pt.Y);
        }

        /// <summary>
        /// Variant that labels through FormatUnit, with the same 1-2-5 factor and tick levels as
        /// DrawRulers.
        /// </summary>
        public void DrawCmRulers(Graphics g, float width, float height, float zoom, PointF pto, PointF pt)
        {
            float mod = 100;

            g.FillRectangle(Brushes.White, 0, 0, width, _wide);
            g.FillRectangle(Brushes.White, 0, 0, _wide, height);
            g.DrawLine(Pens.Black, _wide, _wide, width, _wide);
            g.DrawLine(Pens.Black, _wide, _wide, _wide, height);
            g.DrawLine(Pens.Gray, 0, _wide, _wide, _wide);
            g.DrawLine(Pens.Gray, _wide, 0, _wide, _wide);

            float pos = 0;
            float value = 0;

            float factor = ToOneTwoFiveOf(zoom);

            _hScaleList.Clear();
            int i = (int)((_wide - pto.X) * factor / zoom);

            for (;; i++)
            {
                // value is the integer index held as a float, so the remainder tests behave as in
                // DrawRulers.
                value = i;
                pos = pto.X + value / factor * zoom;
                if (pos < _wide)
                {
                    continue;
                }
                if (0 == value % mod)
                {
                    g.DrawLine(Pens.Black, pos, 0, pos, _wide);
                    g.DrawString(FormatUnit(value / factor), new Font("Tahoma", 8f), Brushes.Black, pos, 0);
                    _hScaleList.Add(value / factor);
                }
                else if (0 == value % (mod / 2f))
                {
                    g.DrawLine(Pens.Black, pos, _wide / 2, pos, _wide);
                    _hScaleList.Add(value / factor);
                }
                else if (0 == value % (mod / 10))
                {
                    g.DrawLine(Pens.Black, pos, _wide * 2 / 3, pos, _wide);
                    _hScaleList.Add(value / factor);
                }
                else if (0 == value % (mod / 20))
                {
                    g.DrawLine(Pens.Black, pos, _wide * 5 / 6, pos, _wide);
                    _hScaleList.Add(value / factor);
                }
                // Unlike DrawRulers, the width test comes after drawing, so the first index past
                // the edge is still drawn before the loop stops.
                if (pos > width)
                {
                    break;
                }
            }

            _vScaleList.Clear();
            i = (int)((_wide - pto.Y) * factor / zoom);

            for (;; i++)
            {
                value = i;
                pos = pto.Y + value / factor * zoom;
                if (pos < _wide)
                {
                    continue;
                }
                if (0 == value % mod)
                {
                    g.DrawLine(Pens.Black, 0, pos, _wide, pos);
                    // Vertical labels go through FormatUnit and are drawn with the vertical string
                    // direction at x = −2.
                    g.DrawString(FormatUnit(value / factor), new Font("Tahoma", 8f), Brushes.Black, -2, pos, new StringFormat(StringFormatFlags.DirectionVertical));
                    _vScaleList.Add(value / factor);
                }
                else if (0 == value % (mod / 2))
                {
                    g.DrawLine(Pens.Black, _wide / 2, pos, _wide, pos);
                    _vScaleList.Add(value / factor);
                }
                else if (0 == value % (mod / 10))
                {
                    g.DrawLine(Pens.Black, _wide * 2 / 3, pos, _wide, pos);
                    _vScaleList.Add(value / factor);
                }
                else if (0 == value % (mod / 20))
                {
                    g.DrawLine(Pens.Black, _wide * 5 / 6, pos, _wide, pos);
                    _vScaleList.Add(value / factor);
                }
                // Uses the same draw-then-break order as the horizontal pass.
                if (pos > height)
                {
                    break;
                }
            }

            Pen dashLinePen = new Pen(Color.Black);
            dashLinePen.DashStyle = DashStyle.Dot;
            if(pt.X > _wide)
                g.DrawLine(dashLinePen, pt.X, 0, pt.X, _wide);
            if(pt.Y > _wide)
                g.DrawLine(dashLinePen, 0, pt.Y, _wide, pt.Y);
        }

        //0.125，0.25，0.5，1，2，4，8，16，32，64
        public static float ToBinaryOf(float f)
        {
            // Returns the largest power of two not above the input. Below 1 it counts doublings
            // until the value reaches 1: 0.3 → 0.6 → 1.2 takes two doublings and gives 0.25. From
            // 2 up it halves the integer part until it reaches 1: 5 → 2 → 1 gives 4.
            if (f > 0 && f < 1)
            {
                int i = 1;
                for (;; )
                {
                    f *= 2;
                    if (f >= 1)
                        return (float)Math.Pow(2, -i);
                    i++;
                }
            }
            else if(f >= 1 && f < 2)
            {
                return 1;
            }
            else if(f >= 2)
            {
                int i = (int)f, j = 1;
                for(;;)
                {
                    i /= 2;
                    if (i == 1)
                        return (float)Math.Pow(2, j);
                    j++;
                }
            }
            // Zero, negative and NaN input fail all three range tests and land here.
            return 0.005f;
        }

        //0.1，0.2，0.5，1，2，5，10，20，50
        public static float ToOneTwoFiveOf(float f)
        {
            if (f > 0 && f < 1)
            {
                // Below 1 it truncates 1/f and returns the reciprocal of the first bound among 1,
                // 2, 5, 10, 20, 50 … that the result falls under. Zoom 0.8 gives 1, under 2, so
                // 0.5; zoom 0.5 gives 2 and zoom 0.3 gives 3, both under 5, so 0.2.
                int i = (int)(1 / f), j = 0;
                for(;;)
                {
                    if(i < (int)Math.Pow(10,j))
                        return (float)(1 / Math.Pow(10, j));
                    if(i < (int)(Math.Pow(10,j) * 2))
                        return (float)(1 / (Math.Pow(10, j) * 2));
                    if(i < (int)(Math.Pow(10,j) * 5))
                        return (float)(1 / (Math.Pow(10, j) * 5));
                    j++;
                }
            }
            else if(f >= 1 && f < 2)
            {
                return 1;
            }
            else if(f >= 2)
            {
                // From 2 up it brackets the integer part between 1-2-5 bounds and returns the step
                // below: 2–4 give 2, 5–9 give 5, 10–19 give 10, 20–49 give 20 and 50–99 give 50.
                // The j − 1 return is reached only once j ≥ 1, because the integer part is at
                // least 2.
                int i = (int)f, j = 0;
                for(;;)
                {
                    if(i < (int)Math.Pow(10,j))
                        return (float)(Math.Pow(10, (j - 1)) * 5);
                    if(i < (int)(Math.Pow(10,j) * 2))
                        return (float)Math.Pow(10,j);
                    if(i < (int)(Math.Pow(10,j) * 5))
                        return (float)(Math.Pow(10,j) * 2);
                    j++;
                }
            }
            // Zero, negative and NaN zoom values end here, like in ToBinaryOf.
            return 0.005f;
        }
    }
}
