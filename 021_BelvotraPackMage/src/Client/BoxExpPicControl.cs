/*
 * Keeps the boxes of a layout in _npBox and draws them on a sheet measured in millimetres, shown
 * through a zoom and a pan. A mouse press picks the gesture (pan, move, frame, cut or zoom), moves
 * only repaint, and the release commits the gesture to the box list. Each edit that changes the
 * layout pushes a copy of the list onto _undo first and empties _redo. The owner supplies the
 * static delegates FormatUnit, GetTransformLineExp and GetTransformExp; when they are null,
 * Format, GetLineExp and Turn use their own fallbacks. The Show* callbacks report zoom, counts and
 * pick size back to the owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The layout sheet of ManualLayout: the cardboard with its margins and the boxes placed on
    /// it (each a NinePointBox: a box of the box list, a transform and a position), drawn from
    /// the boxes' line expressions; they are picked, moved, turned, copied and laid out here.
    /// Sheet units are millimetres; on screen a point p shows at Zoom * (p + pan).
    /// </summary>
    public partial class BoxExpPicControl : PictureBox
    {
        /// <summary>How a length (mm) is shown in the tips, in the user's unit.</summary>
        public static Func<float, string> FormatUnit;
        /// <summary>A box's line expression turned by a transform ("0", "90", "X,90", ...).</summary>
        public static Func<string, string, string> GetTransformLineExp;
        /// <summary>Two transforms made one (the first, then the second).</summary>
        public static Func<string, string, string> GetTransformExp;

        /// <summary>The box list (key: box index of the layout).</summary>
        public Dictionary<int, BoxListStruct> _boxesExp = new Dictionary<int, BoxListStruct>();
        /// <summary>The boxes on the sheet.</summary>
        public List<NinePointBox> _npBox = new List<NinePointBox>();
        /// <summary>The box of the list that sorting and calculating work on; -1 for none.</summary>
        public int _sortIndex = -1;
        /// <summary>
        /// Each entry is a whole copy of _npBox taken before an edit; Undo and Redo swap the live
        /// list with the last entry of the other stack.
        /// </summary>
        public List<List<NinePointBox>> _undo = new List<List<NinePointBox>>();
        public List<List<NinePointBox>> _redo = new List<List<NinePointBox>>();
        /// <summary>The copied boxes (the layout's clipboard).</summary>
        private List<NinePointBox> _catchs = new List<NinePointBox>();
        /// <summary>Cut lines on the sheet (knife lines), each from its first to its second point.</summary>
        private List<PointF[]> _cutLines = new List<PointF[]>();

        /// <summary>
        /// Empty means no sheet: margins are not drawn, Limit lets boxes move freely, and
        /// SetAutoCut and the knife add no lines.
        /// </summary>
        public SizeF CardboardSize = SizeF.Empty;
        /// <summary>
        /// Margins in mm from the top, left, bottom and right edges; Paint draws them as a dashed
        /// frame and Limit keeps picked boxes inside them.
        /// </summary>
        public float T = 10;
        public float L = 10;
        public float B = 10;
        public float R = 10;
        /// <summary>The extent of the picked boxes (of all boxes when none is picked), after SetMinMaxPoint.</summary>
        public PointF minPoint;
        public PointF maxPoint;

        /// <summary>Zoom tool, hand-zoom tool, size-select tool, hand (pan) tool.</summary>
        public bool ZoomT, HZoomT, SizeS, HMove;
        public bool OpenTips = true;
        /// <summary>Boxes are kept inside the margins while they move.</summary>
        public bool OpenLimit = true;
        public bool DrawDash = true;
        /// <summary>
        /// Set by the owner while Ctrl is held; a click then toggles one box's pick instead of
        /// replacing the pick.
        /// </summary>
        public bool bIsCtrlKey;

        public Action CloseLoadingCircle;
        public Action<Point> ShowMousePt;
        public Action<float> ShowZoom;
        public Action<int> ShowCount;
        public Action<int, string, string> ShowPickCount;

        private float _zoom = 1;
        private PointF _pan = PointF.Empty;
        private bool _ruler;
        private bool _hvTips;
        private bool _cutT;
        private bool _boardT;
        private Dictionary<int, Bitmap> _boardImages = new Dictionary<int, Bitmap>();

        /// <summary>
        /// The gesture in progress between mouse down and mouse up; MouseUp reads it, resets it to
        /// None and acts on it.
        /// </summary>
        private enum Drag { None, Pan, Move, Band, Cut }
        private Drag _drag = Drag.None;
        private Point _downAt;
        private Point _mouseAt;

        public BoxExpPicControl()
        {
            BackColor = Color.DimGray;
            // Double buffering keeps the many per-frame draws from flickering; Selectable with
            // TabStop lets Focus() in MouseDown take keyboard focus.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            TabStop = true;
            MouseDown += BoxExpPicControl_MouseDown;
            MouseMove += BoxExpPicControl_MouseMove;
            MouseUp += BoxExpPicControl_MouseUp;
            Paint += BoxExpPicControl_Paint;
        }

        #region 视图
        public float Zoom
        {
            get { return _zoom; }
            set
            {
                // The zoom is held between 0.01 and 100, so callers that compute a pan from _zoom
                // afterwards get the clamped value.
                _zoom = Math.Max(0.01f, Math.Min(100f, value));
                if (ShowZoom != null) ShowZoom(_zoom);
                Invalidate();
            }
        }

        /// <summary>Shift held: the distances of the picked boxes to the sheet's edges are shown.</summary>
        public bool HVTips
        {
            get { return _hvTips; }
            set { _hvTips = value; Invalidate(); }
        }

        /// <summary>The knife tool; setting it again drops a cut that was begun.</summary>
        public bool CutT
        {
            get { return _cutT; }
            set
            {
                _cutT = value;
                if (_drag == Drag.Cut) _drag = Drag.None;
                Invalidate();
            }
        }

        /// <summary>
        /// The board view: each box shows its picture (with its bleed) under its lines. The
        /// pictures are made on a worker thread; CloseLoadingCircle runs when they are ready.
        /// </summary>
        public bool BoardT
        {
            get { return _boardT; }
            set
            {
                _boardT = value;
                // Turning the view off keeps the last pictures in _boardImages; only a repaint
                // follows.
                if (!value) { Invalidate(); return; }
                // The box list is copied before the thread starts, so the worker does not walk the
                // dictionary while the UI thread may change it.
                var boxes = _boxesExp.ToList();
                StaticMethods.RunThread(() =>
                {
                    var images = new Dictionary<int, Bitmap>();
                    foreach (var pair in boxes)
                    {
                        // A box whose picture fails is left out of the result; DrawBoard then
                        // draws no picture for it.
                        try { images[pair.Key] = pair.Value.GetOutManualImage(pair.Value.DiffOut, 50, false, 0, false); }
                        catch { }
                    }
                    Action done = () =>
                    {
                        _boardImages = images;
                        if (CloseLoadingCircle != null) CloseLoadingCircle();
                        Invalidate();
                    };
                    // With a window handle the result is handed to the UI thread; without one,
                    // done runs on the worker thread.
                    if (IsHandleCreated) BeginInvoke(done); else done();
                });
            }
        }

        public void DrawRulerLine(bool show)
        {
            _ruler = show;
            Invalidate();
        }

        /// <summary>Fits the sheet (or, without one, the boxes) into the view.</summary>
        public void Reset()
        {
            RectangleF r = CardboardSize.IsEmpty ? Extent(_npBox) : new RectangleF(PointF.Empty, CardboardSize);
            if (r.Width <= 0 || r.Height <= 0) r = new RectangleF(0, 0, 100, 100);
            // 20 px of room are kept on each side; e.g. a 840×640 view and a 400×300 sheet give
            // min(800/400, 600/300) = 2.
            float z = Math.Min((Width - 40) / r.Width, (Height - 40) / r.Height);
            Zoom = z > 0 ? z : 1;
            // Centres the rectangle: with zoom 2 and the numbers above, pan = ((420 - 400)/2, (320
            // - 300)/2) = (10, 10), so the sheet starts at screen (20, 20).
            _pan = new PointF((Width / _zoom - r.Width) / 2 - r.X, (Height / _zoom - r.Height) / 2 - r.Y);
            Invalidate();
        }

        /// <summary>One wheel notch (120) zooms by a fifth, about the middle of the view.</summary>
        public void SetZoom(int delta)
        {
            // A delta of 120 gives a factor of 1.2 and -120 gives 1/1.2; other deltas scale by the
            // power delta/120.
            ZoomAt(new PointF(Width / 2f, Height / 2f), (float)Math.Pow(1.2, delta / 120.0));
        }

        private void ZoomAt(PointF screen, float factor)
        {
            // The sheet point under the cursor is taken before the zoom changes so that it can be
            // kept there.
            PointF world = ToSheet(screen);
            Zoom = _zoom * factor;
            // Solving screen = zoom * (world + pan) for pan keeps that sheet point at the same
            // screen spot, even when the zoom was clamped.
            _pan = new PointF(screen.X / _zoom - world.X, screen.Y / _zoom - world.Y);
            Invalidate();
        }

        private PointF ToSheet(PointF screen)
        {
            return new PointF(screen.X / _zoom - _pan.X, screen.Y / _zoom - _pan.Y);
        }

        private PointF ToScreen(PointF sheet)
        {
            return new PointF(_zoom * (sheet.X + _pan.X), _zoom * (sheet.Y + _pan.Y));
        }

        private static string Format(float mm)
        {
            return FormatUnit != null ? FormatUnit(mm) : mm.ToString("0.##");
        }
        #endregion

        #region 盒子
        /// <summary>The line expression of box <paramref name="key"/> turned by <paramref name="trExp"/>.</summary>
        public string GetLineExp(int key, string trExp)
        {
            string exp = _boxesExp[key].BoxExp;
            // The dictionary indexer throws when key is not in the box list.
            return GetTransformLineExp != null ? GetTransformLineExp(exp, trExp) : ExpRotation.Rotation(exp, trExp);
        }

        public void AddBox(NinePointBox box)
        {
            _npBox.Add(box);
            // No undo entry and no pick update are made here; the caller builds the layout box by
            // box.
            if (ShowCount != null) ShowCount(_npBox.Count);
        }

        /// <summary>Empties the sheet, its history, the clipboard and the cut lines.</summary>
        public void ClearForSort()
        {
            _npBox.Clear();
            _undo.Clear();
            _redo.Clear();
            ClearCatchs();
            _cutLines.Clear();
            if (ShowCount != null) ShowCount(0);
            // With no boxes left, minPoint and maxPoint both become (0, 0).
            PickChanged();
        }

        public void ClearCatchs()
        {
            _catchs.Clear();
        }

        private NinePointBox Place(NinePointBox box, PointF topLeft)
        {
            // Rebuilds the box from its line expression at the new place, keeping its key,
            // transform and pick flag; every move and paste goes through here.
            return new NinePointBox(GetLineExp(box.BoxKey, box.TransformExp), topLeft, box.BoxKey, box.TransformExp) { BIsPick = box.BIsPick };
        }

        private void SaveUndo()
        {
            // Only the list is copied; a new edit clears _redo, so redo is lost once the layout
            // changes another way.
            _undo.Add(_npBox.ToList());
            _redo.Clear();
        }

        public void Undo()
        {
            if (_undo.Count == 0) return;
            _redo.Add(_npBox.ToList());
            // The stored snapshot list itself becomes the live list and is removed from the stack.
            _npBox = _undo[_undo.Count - 1];
            _undo.RemoveAt(_undo.Count - 1);
            AfterChange();
        }

        public void Redo()
        {
            if (_redo.Count == 0) return;
            _undo.Add(_npBox.ToList());
            _npBox = _redo[_redo.Count - 1];
            _redo.RemoveAt(_redo.Count - 1);
            AfterChange();
        }

        private void AfterChange()
        {
            if (ShowCount != null) ShowCount(_npBox.Count);
            PickChanged();
            Invalidate();
        }

        private void SetPick(int i, bool pick)
        {
            NinePointBox b = _npBox[i];
            b.BIsPick = pick;
            // The element is written back to the list; with a value-type element a change to the
            // read copy alone would not reach the list.
            _npBox[i] = b;
        }

        public void BoxSelectAll()
        {
            for (int i = 0; i < _npBox.Count; i++) SetPick(i, true);
            PickChanged();
            Invalidate();
        }

        public void BoxSelectNone()
        {
            for (int i = 0; i < _npBox.Count; i++) SetPick(i, false);
            PickChanged();
            Invalidate();
        }

        public void BoxCopy()
        {
            // Only the boxes picked at this moment are kept.
            _catchs = _npBox.Where(b => b.BIsPick).ToList();
        }

        /// <summary>Puts the copied boxes back on the sheet, 10 mm down and right of where they were copied, picked.</summary>
        public void BoxPaste()
        {
            if (_catchs.Count == 0) return;
            SaveUndo();
            for (int i = 0; i < _npBox.Count; i++) SetPick(i, false);
            // Each pasted box keeps the pick flag of its copy; copied at (50, 50), a box is pasted
            // at (60, 60).
            var pasted = _catchs.Select(b => Place(b, new PointF(b.Pt.X + 10, b.Pt.Y + 10))).ToList();
            foreach (var b in pasted) _npBox.Add(b);
            // The clipboard now holds the pasted boxes, so a second paste lands at (70, 70), not
            // on top of the first.
            _catchs = pasted;
            AfterChange();
        }

        public void BoxDelete()
        {
            if (!_npBox.Any(b => b.BIsPick)) return;
            SaveUndo();
            _npBox.RemoveAll(b => b.BIsPick);
            AfterChange();
        }

        /// <summary>Moves the picked boxes by (dx, dy) screen pixels at <paramref name="zoom"/>.</summary>
        public void Offset(float dx, float dy, float zoom)
        {
            if (!_npBox.Any(b => b.BIsPick)) return;
            SaveUndo();
            // Pixels become mm by dividing by the zoom, e.g. 10 px at zoom 2 move 5 mm; an undo
            // entry is saved even if Limit cuts the move to zero.
            MovePicked(new PointF(dx / zoom, dy / zoom));
            Invalidate();
        }

        private void MovePicked(PointF d)
        {
            // The delta is limited once for the group, so all picked boxes move by the same amount
            // and keep their spacing.
            d = Limit(d);
            for (int i = 0; i < _npBox.Count; i++)
                if (_npBox[i].BIsPick) _npBox[i] = Place(_npBox[i], new PointF(_npBox[i].Pt.X + d.X, _npBox[i].Pt.Y + d.Y));
            PickChanged();
        }

        /// <summary>With OpenLimit, the move is cut short where the picked boxes would leave the margins.</summary>
        private PointF Limit(PointF d)
        {
            if (!OpenLimit || CardboardSize.IsEmpty) return d;
            RectangleF r = Extent(_npBox.Where(b => b.BIsPick));
            float x = d.X, y = d.Y;
            // Sheet 300 wide, R 10, picked right edge 280, dx +30: x = max(min(30, 0), 290 - 280)
            // = 10, so the group stops at the margin.
            if (r.Right + x > CardboardSize.Width - R) x = Math.Max(Math.Min(x, 0), CardboardSize.Width - R - r.Right);
            // A box already past the margin is not pushed back: Math.Max(x, 0) lets x be 0 while
            // moves further outward are cut.
            if (r.Left + x < L) x = Math.Min(Math.Max(x, 0), L - r.Left);
            if (r.Bottom + y > CardboardSize.Height - B) y = Math.Max(Math.Min(y, 0), CardboardSize.Height - B - r.Bottom);
            if (r.Top + y < T) y = Math.Min(Math.Max(y, 0), T - r.Top);
            return new PointF(x, y);
        }

        private static RectangleF Extent(IEnumerable<NinePointBox> boxes)
        {
            var list = boxes.ToList();
            if (list.Count == 0) return RectangleF.Empty;
            // The boxes' Pt is their top-left corner; an empty set gives RectangleF.Empty.
            return RectangleF.FromLTRB(list.Min(b => b.Pt.X), list.Min(b => b.Pt.Y), list.Max(b => b.Pt.X + b.Width), list.Max(b => b.Pt.Y + b.Height));
        }

        /// <summary>minPoint/maxPoint: the extent of the picked boxes (<paramref name="picked"/>) or of all boxes.</summary>
        public void SetMinMaxPoint(bool picked)
        {
            // When no box is picked, the extent of every box is used instead of an empty one.
            RectangleF r = Extent(picked && _npBox.Any(b => b.BIsPick) ? _npBox.Where(b => b.BIsPick) : _npBox);
            minPoint = r.Location;
            maxPoint = new PointF(r.Right, r.Bottom);
        }

        private void PickChanged()
        {
            // Any change of pick or position goes through here so that minPoint and maxPoint
            // follow the picked boxes.
            SetMinMaxPoint(true);
            if (ShowPickCount != null)
                ShowPickCount(_npBox.Count(b => b.BIsPick), Format(maxPoint.X - minPoint.X), Format(maxPoint.Y - minPoint.Y));
        }

        /// <summary>Turns each picked box by <paramref name="trExp"/> about its own centre.</summary>
        public void TransformLine(string trExp)
        {
            Turn(trExp, false);
        }

        /// <summary>Turns the picked boxes together by <paramref name="trExp"/>: their places turn with them, the group keeps its corner.</summary>
        public void TransformBox(string trExp)
        {
            Turn(trExp, true);
        }

        private void Turn(string trExp, bool asGroup)
        {
            var picked = Enumerable.Range(0, _npBox.Count).Where(i => _npBox[i].BIsPick).ToList();
            if (picked.Count == 0) return;
            SaveUndo();
            // Centres come from each box's current corner plus half its size; in the one-by-one
            // case they are used unchanged.
            var centres = picked.Select(i => new PointF(_npBox[i].Pt.X + _npBox[i].Width / 2, _npBox[i].Pt.Y + _npBox[i].Height / 2)).ToList();
            if (asGroup)
            {
                // The centres turn as the lines do: they go through the same rotation as points of
                // one expression, and the group is put back at its old corner.
                RectangleF r = Extent(picked.Select(i => _npBox[i]));
                // Each centre is written as a zero-length line and the group's diagonal is added
                // last, so one call turns all of them as a single expression.
                string exp = string.Join("", centres.Select(c => string.Format("line:{0},{1},{0},{1};", c.X, c.Y)))
                    + string.Format("line:{0},{1},{2},{3};", r.Left, r.Top, r.Right, r.Bottom);
                string turned = GetTransformLineExp != null ? GetTransformLineExp(exp, trExp) : ExpRotation.Rotation(exp, trExp);
                var pts = turned.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s =>
                {
                    // Each segment is read as the four numbers after its colon; a segment without
                    // four numbers would throw here.
                    var v = s.Substring(s.IndexOf(':') + 1).Split(',').Select(x => float.Parse(x)).ToArray();
                    return new[] { new PointF(v[0], v[1]), new PointF(v[2], v[3]) };
                }).ToList();
                // The last segment is the turned diagonal; its smaller ends give the turned
                // group's corner, e.g. ends (120, 10) and (20, 90) give (20, 10).
                PointF corner = new PointF(Math.Min(pts.Last()[0].X, pts.Last()[1].X), Math.Min(pts.Last()[0].Y, pts.Last()[1].Y));
                for (int k = 0; k < centres.Count; k++)
                    centres[k] = new PointF(pts[k][0].X - corner.X + r.Left, pts[k][0].Y - corner.Y + r.Top);
            }
            for (int k = 0; k < picked.Count; k++)
            {
                NinePointBox b = _npBox[picked[k]];
                // The new transform joins the box's current one with trExp, so repeated turns
                // build up.
                string tr = GetTransformExp != null ? GetTransformExp(b.TransformExp, trExp) : MainMakeUp.GetTransformExp(b.TransformExp, trExp);
                _npBox[picked[k]] = new NinePointBox(GetLineExp(b.BoxKey, tr), centres[k], tr, b.BoxKey) { BIsPick = true };
            }
            PickChanged();
            Invalidate();
        }

        /// <summary>The automatic cut: the trim lines around the laid-out boxes, across the whole sheet.</summary>
        public void SetAutoCut()
        {
            // Earlier cut lines, including ones drawn with the knife, are replaced.
            _cutLines.Clear();
            if (_npBox.Count > 0 && !CardboardSize.IsEmpty)
            {
                RectangleF r = Extent(_npBox);
                float w = CardboardSize.Width, h = CardboardSize.Height;
                // A line is added only where a gap is left: sheet 300×200 and boxes spanning x 10
                // to 290, y 0 to 180 give lines at y 180, x 10 and x 290, but none at the top.
                if (r.Top > 0) _cutLines.Add(new[] { new PointF(0, r.Top), new PointF(w, r.Top) });
                if (r.Bottom < h) _cutLines.Add(new[] { new PointF(0, r.Bottom), new PointF(w, r.Bottom) });
                if (r.Left > 0) _cutLines.Add(new[] { new PointF(r.Left, 0), new PointF(r.Left, h) });
                if (r.Right < w) _cutLines.Add(new[] { new PointF(r.Right, 0), new PointF(r.Right, h) });
            }
            Invalidate();
        }

        /// <summary>
        /// The sheet as a picture at <paramref name="dpi"/>: mode 1 the board (the boxes'
        /// pictures under their lines), mode 2 the lines alone.
        /// </summary>
        public Bitmap OutputBoardPic(int dpi, int mode)
        {
            // Pixels per mm; at 300 dpi this is about 11.81, so a 210 mm side becomes ceil(2480.3)
            // = 2481 pixels.
            float px = dpi / 25.4f;
            // Without a sheet the picture runs from the origin to maxPoint as last set by
            // SetMinMaxPoint.
            SizeF size = CardboardSize.IsEmpty ? new SizeF(maxPoint.X, maxPoint.Y) : CardboardSize;
            Bitmap bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(size.Width * px)), Math.Max(1, (int)Math.Ceiling(size.Height * px)));
            bmp.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Any mode other than 1 draws only the lines; the pictures exist only after BoardT
                // has been turned on.
                if (mode == 1) DrawBoard(g, px, PointF.Empty);
                foreach (NinePointBox b in _npBox) b.DrowBox(g, px, PointF.Empty, PointF.Empty, DrawDash, 1f);
            }
            return bmp;
        }

        private void DrawBoard(Graphics g, float zoom, PointF pan)
        {
            foreach (NinePointBox b in _npBox)
            {
                Bitmap img;
                if (!_boardImages.TryGetValue(b.BoxKey, out img)) continue;
                // A clone is turned so the stored picture stays in its unturned state for the next
                // draw.
                using (Bitmap turned = (Bitmap)img.Clone())
                {
                    turned.RotateFlip(ExString.ToRotateFlipType(StringEx.ToTransformType(b.TransformExp)));
                    // The picture is stretched to the box's own rectangle on the sheet, mapped
                    // with the given zoom and pan.
                    g.DrawImage(turned, new RectangleF(zoom * (b.Pt.X + pan.X), zoom * (b.Pt.Y + pan.Y), zoom * b.Width, zoom * b.Height));
                }
            }
        }
        #endregion

        #region 鼠标
        private int HitBox(PointF sheet)
        {
            // The list is searched from its end, so the box drawn last, which lies on top, wins
            // when boxes overlap.
            for (int i = _npBox.Count - 1; i >= 0; i--)
                if (new RectangleF(_npBox[i].Pt, new SizeF(_npBox[i].Width, _npBox[i].Height)).Contains(sheet)) return i;
            return -1;
        }

        private void BoxExpPicControl_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();
            _downAt = _mouseAt = e.Location;
            if (ZoomT || HZoomT)
            {
                // The zoom tools take any button: right zooms out by 1.5, others zoom in by 1.5,
                // about the clicked point.
                ZoomAt(e.Location, e.Button == MouseButtons.Right ? 1 / 1.5f : 1.5f);
                return;
            }
            if (e.Button != MouseButtons.Left) return;
            // Tools are checked in this order, so the hand tool wins over the knife and the knife
            // over the size tool.
            if (HMove) { _drag = Drag.Pan; return; }
            if (CutT) { _drag = Drag.Cut; return; }
            if (SizeS) { _drag = Drag.Band; return; }
            int hit = HitBox(ToSheet(e.Location));
            if (hit < 0)
            {
                // A click on empty sheet starts a frame; without Ctrl it first drops the current
                // pick.
                if (!bIsCtrlKey) BoxSelectNone();
                _drag = Drag.Band;
                return;
            }
            // Without Ctrl, a click on a box that is already picked keeps the whole pick, so the
            // group can be dragged together.
            if (bIsCtrlKey) SetPick(hit, !_npBox[hit].BIsPick);
            else if (!_npBox[hit].BIsPick)
            {
                for (int i = 0; i < _npBox.Count; i++) SetPick(i, i == hit);
            }
            PickChanged();
            // A box just unpicked with Ctrl starts no drag.
            _drag = _npBox[hit].BIsPick ? Drag.Move : Drag.None;
            Invalidate();
        }

        private void BoxExpPicControl_MouseMove(object sender, MouseEventArgs e)
        {
            PointF sheet = ToSheet(e.Location);
            if (ShowMousePt != null) ShowMousePt(Point.Round(sheet));
            if (_drag == Drag.Pan)
            {
                // The mouse step in pixels is divided by the zoom because the pan is kept in sheet
                // mm.
                _pan = new PointF(_pan.X + (e.X - _mouseAt.X) / _zoom, _pan.Y + (e.Y - _mouseAt.Y) / _zoom);
            }
            // Updated after the pan step, which needs the previous position.
            _mouseAt = e.Location;
            // Repaints only while a gesture or the Shift tips need the moving cursor.
            if (_drag != Drag.None || HVTips) Invalidate();
        }

        private void BoxExpPicControl_MouseUp(object sender, MouseEventArgs e)
        {
            Drag drag = _drag;
            _drag = Drag.None;
            // Both ends are taken in sheet mm with the current zoom and pan.
            PointF a = ToSheet(_downAt), b = ToSheet(e.Location);
            switch (drag)
            {
                case Drag.Move:
                    // A click without motion changes nothing and leaves no undo entry.
                    if (e.Location != _downAt)
                    {
                        SaveUndo();
                        MovePicked(new PointF(b.X - a.X, b.Y - a.Y));
                    }
                    break;
                case Drag.Band:
                    // The frame only adds picks; any clearing was done at mouse down.
                    RectangleF band = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
                    for (int i = 0; i < _npBox.Count; i++)
                    {
                        RectangleF r = new RectangleF(_npBox[i].Pt, new SizeF(_npBox[i].Width, _npBox[i].Height));
                        // The size tool takes only the boxes wholly inside the frame; a plain
                        // frame takes every box it touches.
                        if (SizeS ? band.Contains(r) : band.IntersectsWith(r)) SetPick(i, true);
                    }
                    PickChanged();
                    break;
                case Drag.Cut:
                    // A cut runs across the whole sheet, level or upright as the mouse went most.
                    if (!CardboardSize.IsEmpty && e.Location != _downAt)
                    {
                        if (Math.Abs(b.X - a.X) >= Math.Abs(b.Y - a.Y))
                            _cutLines.Add(new[] { new PointF(0, a.Y), new PointF(CardboardSize.Width, a.Y) });
                        else
                            _cutLines.Add(new[] { new PointF(a.X, 0), new PointF(a.X, CardboardSize.Height) });
                    }
                    break;
            }
            Invalidate();
        }
        #endregion

        #region 绘制
        private void BoxExpPicControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (!CardboardSize.IsEmpty)
            {
                g.FillRectangle(Brushes.White, new RectangleF(ToScreen(PointF.Empty), new SizeF(CardboardSize.Width * _zoom, CardboardSize.Height * _zoom)));
                using (Pen margin = new Pen(Color.LightGray) { DashStyle = DashStyle.Dash })
                {
                    PointF m = ToScreen(new PointF(L, T));
                    g.DrawRectangle(margin, m.X, m.Y, (CardboardSize.Width - L - R) * _zoom, (CardboardSize.Height - T - B) * _zoom);
                }
            }
            if (_boardT) DrawBoard(g, _zoom, _pan);
            PointF moving = PointF.Empty;
            if (_drag == Drag.Move)
            {
                PointF a = ToSheet(_downAt), b = ToSheet(_mouseAt);
                // The pending move is limited exactly as MouseUp will limit it, so the preview
                // shows where the boxes will land.
                moving = Limit(new PointF(b.X - a.X, b.Y - a.Y));
            }
            using (Brush pick = new SolidBrush(Color.FromArgb(60, Color.DodgerBlue)))
            {
                foreach (NinePointBox box in _npBox)
                {
                    // Picked boxes are drawn with the move added to the pan; their stored places
                    // change only on mouse up.
                    PointF pan = box.BIsPick ? new PointF(_pan.X + moving.X, _pan.Y + moving.Y) : _pan;
                    if (box.BIsPick)
                        g.FillRectangle(pick, _zoom * (box.Pt.X + pan.X), _zoom * (box.Pt.Y + pan.Y), _zoom * box.Width, _zoom * box.Height);
                    box.DrowBox(g, _zoom, pan, PointF.Empty, DrawDash, 1f);
                }
            }
            using (Pen knife = new Pen(Color.Magenta))
            {
                foreach (PointF[] c in _cutLines) g.DrawLine(knife, ToScreen(c[0]), ToScreen(c[1]));
                // The cut being dragged is drawn in screen pixels between the press and the
                // cursor.
                if (_drag == Drag.Cut) g.DrawLine(knife, _downAt, _mouseAt);
            }
            if (_drag == Drag.Band)
            {
                using (Pen band = new Pen(Color.Yellow) { DashStyle = DashStyle.Dot })
                    g.DrawRectangle(band, Math.Min(_downAt.X, _mouseAt.X), Math.Min(_downAt.Y, _mouseAt.Y), Math.Abs(_mouseAt.X - _downAt.X), Math.Abs(_mouseAt.Y - _downAt.Y));
            }
            DrawTips(g, moving);
            if (_ruler) DrawRuler(g);
        }

        private void DrawTips(Graphics g, PointF moving)
        {
            if (!_npBox.Any(b => b.BIsPick)) return;
            RectangleF r = Extent(_npBox.Where(b => b.BIsPick));
            // The tips follow the boxes while they are dragged.
            r.Offset(moving);
            PointF p = ToScreen(new PointF(r.Left, r.Bottom));
            if (OpenTips)
                g.DrawString(Format(r.Width) + " × " + Format(r.Height), Font, Brushes.Yellow, p.X, p.Y + 2);
            if (_hvTips && !CardboardSize.IsEmpty)
            {
                PointF q = ToScreen(new PointF(r.Right, r.Top));
                // These distances are to the sheet's edges, not to the margins.
                g.DrawString("← " + Format(r.Left) + "  → " + Format(CardboardSize.Width - r.Right), Font, Brushes.Orange, p.X, p.Y + 16);
                g.DrawString("↑ " + Format(r.Top) + "  ↓ " + Format(CardboardSize.Height - r.Bottom), Font, Brushes.Orange, q.X + 4, q.Y);
            }
        }

        private void DrawRuler(Graphics g)
        {
            // Two 16-pixel bands along the top and left edges hold the ruler.
            g.FillRectangle(Brushes.WhiteSmoke, 0, 0, Width, 16);
            g.FillRectangle(Brushes.WhiteSmoke, 0, 0, 16, Height);
            // A mark every 10 mm, a number every 100 mm (fewer when zoomed far out).
            float step = 10;
            while (step * _zoom < 5) step *= 10;
            // The ruler covers the sheet range that is visible in the view.
            PointF from = ToSheet(PointF.Empty), to = ToSheet(new PointF(Width, Height));
            // The first mark is rounded down to a multiple of step so marks fall on round values,
            // e.g. from 37 with step 10 it starts at 30.
            for (float x = (float)Math.Floor(from.X / step) * step; x <= to.X; x += step)
            {
                float sx = ToScreen(new PointF(x, 0)).X;
                // A big mark falls on every tenth step; at zoom 0.3 the step grows to 100, since
                // 10 × 0.3 = 3 px is under 5, so big marks come every 1000 mm.
                bool big = Math.Abs(x % (step * 10)) < 0.001f;
                g.DrawLine(Pens.Black, sx, big ? 0 : 10, sx, 16);
                if (big) g.DrawString(x.ToString("0", CultureInfo.InvariantCulture), Font, Brushes.Black, sx + 1, 0);
            }
            for (float y = (float)Math.Floor(from.Y / step) * step; y <= to.Y; y += step)
            {
                float sy = ToScreen(new PointF(0, y)).Y;
                bool big = Math.Abs(y % (step * 10)) < 0.001f;
                // The left ruler has marks only; numbers are written on the top ruler alone.
                g.DrawLine(Pens.Black, big ? 0 : 10, sy, 16, sy);
            }
        }
        #endregion
    }
}
