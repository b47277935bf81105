/*
 * Handles mouse and button input for the texture layout: flipping selected images, wheel and box
 * zoom, middle-button panning, and moving or resizing image entries by dragging. Entries live in
 * _bmpOp and are reached through the Tag of each checked list item, which must hold an int index
 * into that list. A left drag is split across three handlers: pic_MouseDown records _startPos and
 * hit-tests an entry into _bmpControl, pic_MouseMove updates and limits _endPos while repainting,
 * and pic_MouseUp applies the end-minus-start delta and clears both points. Screen-pixel deltas
 * are divided by _zoom so they are stored in unscaled units, and panning builds up in _mMouseMove
 * with _tempXF as its committed base.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    public partial class TextureSetting : Form
    {
        #region 按钮事件
        /// <summary>
        /// Flips every selected entry top to bottom (Rotate180FlipX is the same as a vertical flip)
        /// in both the working bitmap and its list thumbnail, records the flip in the entry's Tran,
        /// then fits the entry's size into the _minW to _maxW range while keeping its shape.
        /// </summary>
        private void btnY_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _bmpOp.Count; i++)
            {
                if (_bmpOp[i].Selected)
                {
                    _bmps[_bmpOp[i].BmpIndex].RotateFlip(RotateFlipType.Rotate180FlipX);
                    // The thumbnail is read, flipped and assigned back, so the image list ends up
                    // storing the flipped version.
                    Image img = imageListPic.Images[_bmpOp[i].BmpIndex];
                    img.RotateFlip(RotateFlipType.Rotate180FlipX);
                    imageListPic.Images[_bmpOp[i].BmpIndex] = img;
                    MyBitmapOp op = _bmpOp[i];
                    op.Tran = ExString.Transform(op.Tran, RotateFlipType.Rotate180FlipX);
                    // If the short side is under _minW, it is raised to _minW and the long side is
                    // scaled by the same factor, capped at _maxW; with _minW 32 and _maxW 256, a
                    // 16×64 entry becomes 32×128.
                    if (Math.Min(op.Width, op.Height) < _minW)
                    {
                        if (op.Width <= op.Height)
                        {
                            op.Height = op.Height * _minW / op.Width;
                            if (op.Height > _maxW)
                                op.Height = _maxW;
                            op.Width = _minW;
                        }
                        // Runs after the branch above. For an entry already changed there, it only
                        // matches when both sides came out equal, and then it leaves both at
                        // _minW.
                        if (op.Width >= op.Height)
                        {
                            op.Width = op.Width * _minW / op.Height;
                            if (op.Width > _maxW)
                                op.Width = _maxW;
                            op.Height = _minW;
                        }
                    }
                    // Same idea for the long side: it is cut to _maxW and the short side is scaled
                    // by the same factor, but not below _minW; with _maxW 256 and _minW 32, a
                    // 512×128 entry becomes 256×64.
                    if (Math.Max(op.Width, op.Height) > _maxW)
                    {
                        if (op.Width >= op.Height)
                        {
                            op.Height = op.Height * _maxW / op.Width;
                            if (op.Height < _minW)
                                op.Height = _minW;
                            op.Width = _maxW;
                        }
                        if (op.Width <= op.Height)
                        {
                            op.Width = op.Width * _maxW / op.Height;
                            if (op.Width < _minW)
                                op.Width = _minW;
                            op.Height = _maxW;
                        }
                    }
                    // The changed op is written back to position i; entries are read and stored
                    // whole rather than edited in place.
                    _bmpOp[i] = op;
                }
            }
            // The thumbnail list and the canvas are each repainted once, after all entries are
            // handled.
            picList.listViewPic.Invalidate();
            picTextureSetting.Invalidate();
        }

        #endregion

        /// <summary>
        /// Reports whether fileName cannot be opened for exclusive reading: it tries to open the
        /// file with FileShare.None and closes it at once. Any exception, including a missing file
        /// or denied access, makes it return true, so true means "could not be opened exclusively",
        /// not only "locked by another process".
        /// </summary>
        public static bool IsFileInUse(string fileName)
        {
            bool inUse = true;

            FileStream fs = null;

            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read,
                FileShare.None);

                fs.Close();

                inUse = false;
            }
            catch
            {
                inUse = true;//if the file can not open, it was incuse.

            }

            return inUse;//return true means the file was incuse

        }

        #region 比例尺
        /// <summary>
        /// Steps the wheel zoom: _zoomer moves by 3 in the wheel's direction (a delta of zero
        /// counts as zoom out), and Zoom becomes (_zoomer / 100) cubed, so 100 gives 1.0 and 103
        /// gives about 1.093.
        /// </summary>
        private void ZoomChange(int delta)
        {
            _zoomer += delta > 0 ? 3 : -3;
            // A step is undone when _zoomer is not positive, when its cube falls under 0.01, or
            // when it exceeds 313 (about 30.7x). The cube test rejects any value of 21 or less,
            // since 0.22 cubed is about 0.0106 and 0.21 cubed about 0.0093. So this method never
            // moves _zoomer to a value outside 22..313.
            if (!(_zoomer > 0 && !(_zoomer / 100f * (_zoomer / 100f) * (_zoomer / 100f) < 0.01f)) || _zoomer > 313)
                _zoomer -= delta > 0 ? 3 : -3;

            // The cube makes each 3-point step a larger relative change at low zoom than at high
            // zoom: going from 25 to 28 multiplies Zoom by about 1.40, while 100 to 103 multiplies
            // it by about 1.09.
            Zoom = (_zoomer / 100f) * (_zoomer / 100f) * (_zoomer / 100f);

            // _nb is cleared before the canvas repaints, as after every pan and zoom change in
            // this file.
            _nb.Clear();
            picTextureSetting.Invalidate();
        }
        #endregion

        #region 根据偏移量调整图形坐标的方法
        /// <summary>
        /// 根据偏移量调整图形坐标的方法
        /// </summary>
        /// <param name="dx">X的大小</param>
        /// <param name="dy">Y的大小</param>
        /// <param name="zoom">缩放倍率</param>
        public void Offset(float dx, float dy,float zoom)
        {
            MyBitmapOp op = new MyBitmapOp();
            int a = 0;
            // Only checked list items whose entry is also Selected move; each item's Tag is that
            // entry's index in _bmpOp.
            for (int i = 0; i < picList.listViewPic.CheckedItems.Count; i++)
            {
                a = (int)picList.listViewPic.CheckedItems[i].Tag;

                if (!_bmpOp[a].Selected)
                    continue;
                op = _bmpOp[a];

                // dx and dy are in screen pixels, and dividing by zoom turns them into unscaled
                // units: dx 10 at zoom 2 moves Pt.X by 5.
                op.Pt.X += dx / zoom;

                op.Pt.Y += dy / zoom;
                

                _bmpOp[a] = op;
            }
            picTextureSetting.Invalidate();
        }
        #endregion

        #region 贴图画布事件
        private void picTextureSetting_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press first clears the status label.
            labelState.Text = "";
            // The right button resets through btnReset_Click, and the middle button starts a pan
            // by putting both pan points at the cursor; left presses are not handled here.
            if (e.Button == MouseButtons.Right)
            {
                btnReset_Click(sender, e);
                return;
            }

            if (e.Button == MouseButtons.Middle)
            {
                _mStartPos =
                _mEndPos = (PointF)e.Location;
                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeAll;
                return;
            }

        }

        private void picTextureSetting_MouseUp(object sender, MouseEventArgs e)
        {
            picTextureSetting.Focus();
            switch (e.Button)
            {
                case MouseButtons.Middle:
                    // Commits the pan: _tempXF becomes the base the next middle drag adds to, and
                    // emptying the points ends the drag.
                    _tempXF = _mMouseMove;
                    _mStartPos = _mEndPos = PointF.Empty;
                    _nb.Clear();
                    picTextureSetting.Cursor = System.Windows.Forms.Cursors.Default;
                    picTextureSetting.Invalidate();
                    break;
            }

            picTextureSetting_MouseMove(sender,
                new MouseEventArgs(MouseButtons.None, 0, e.X, e.Y, 0));
        }

        private void picTextureSetting_MouseMove(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Middle:
                    _mEndPos = ((PointF)e.Location);
                    // The pan is the committed base plus the drag distance in unscaled units;
                    // dragging 40 pixels right at _zoom 2 puts _mMouseMove.X 20 above _tempXF.X.
                    // Because the base stays fixed until mouse-up, each move recomputes from the
                    // drag start instead of adding up small steps.
                    _mMouseMove.X = _tempXF.X + (_mEndPos.X - _mStartPos.X) / _zoom;
                    _mMouseMove.Y = _tempXF.Y + (_mEndPos.Y - _mStartPos.Y) / _zoom;
                    _nb.Clear();
                    picTextureSetting.Invalidate();
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 缩放一周画布事件
        private void zoomLikeBox_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // A left press starts a zoom box with both corners at the cursor.
                    _startZoomPos =
                    _endZoomPos = (PointF)e.Location;
                    break;

            }
        }

        private void zoomLikeBox_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // A box under one pixel wide or high is ignored; the method returns before the
                    // pan or zoom changes.
                    if (Math.Abs(_startZoomPos.X - _endZoomPos.X) < 1f || Math.Abs(_startZoomPos.Y - _endZoomPos.Y) < 1f)
                        return;
                    PointF midP = new PointF(
                        (_startZoomPos.X + _endZoomPos.X) / 2f,
                        (_startZoomPos.Y + _endZoomPos.Y) / 2f);
                    // Pans the box centre to _centerP: the screen offset between them is divided
                    // by the current _zoom, added to the committed pan, and the result is then
                    // committed.
                    _mMouseMove.X = _tempXF.X + (_centerP.X - midP.X) / _zoom;
                    _mMouseMove.Y = _tempXF.Y + (_centerP.Y - midP.Y) / _zoom;
                    _tempXF = _mMouseMove;
                    // The zoom grows by the smaller of the form-width-to-box-width and
                    // form-height-to-box-height ratios, so the whole box fits. With a form of
                    // 800×600 and a box of 200×100, xzf is 4 and yzf is 6, so Zoom is multiplied
                    // by 4.
                    float xzf = (float)this.Width / (float)Math.Abs(_startZoomPos.X - _endZoomPos.X);
                    float yzf = (float)this.Height / (float)Math.Abs(_startZoomPos.Y - _endZoomPos.Y);
                    Zoom *= (xzf < yzf) ? xzf : yzf;
                    // _zoomer is rederived as the cube root of Zoom times 100, truncated, so wheel
                    // steps continue from the new level; Zoom 4 gives 158.
                    _zoomer = (int)(Math.Pow(Zoom, 1 / 3.0) * 100);
                    _startZoomPos =
                    _endZoomPos = PointF.Empty;
                    _nb.Clear();
                    picTextureSetting.Invalidate();
                    break;
                case MouseButtons.Middle:
                    picTextureSetting.Cursor = System.Windows.Forms.Cursors.Cross;
                    break;
            }

            zoomLikeBox_MouseMove(sender,
                new MouseEventArgs(MouseButtons.None, 0, e.X, e.Y, 0));
        }

        private void zoomLikeBox_MouseMove(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Moves without a recorded start are ignored; PointF.IsEmpty is also true for
                    // a start at exactly (0,0).
                    if (_startZoomPos.IsEmpty)
                        return;
                    _endZoomPos = (PointF)e.Location;
                    picTextureSetting.Invalidate();
                    break;

            }
        }
        /// <summary>
        /// Draws the zoom box as four dotted red lines between the two corners, so it shows
        /// correctly whichever way the drag went; when both corners are empty, the lines collapse
        /// to a point at the origin.
        /// </summary>
        private void zoomLikeBox_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.Red);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            e.Graphics.DrawLine(p, _startZoomPos.X, _startZoomPos.Y, _endZoomPos.X, _startZoomPos.Y);
            e.Graphics.DrawLine(p, _startZoomPos.X, _startZoomPos.Y, _startZoomPos.X, _endZoomPos.Y);
            e.Graphics.DrawLine(p, _endZoomPos.X, _startZoomPos.Y, _endZoomPos.X, _endZoomPos.Y);
            e.Graphics.DrawLine(p, _startZoomPos.X, _endZoomPos.Y, _endZoomPos.X, _endZoomPos.Y);
            p.Dispose();
        }
        #endregion

        #region 图片表事件
        private void pic_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Both drag points start at the press location, so a release without any move
                    // applies a zero delta.
                    _startPos =
                    _endPos = (PointF)e.Location;
                    int index = 0;
                    // Hit-tests checked entries in list order, and the first one with a non-zero
                    // RectChange result is remembered in BmpOpIndex. If none hits, ChangeMode ends
                    // as zero and the release moves the selected group instead.
                    for (int i = 0; i < picList.listViewPic.CheckedItems.Count; i++)
                    {
                        index = (int)picList.listViewPic.CheckedItems[i].Tag;
                        _bmpControl.ChangeMode = RectChange(_bmpOp[index], (PointF)e.Location);
                        if (_bmpControl.ChangeMode != 0)
                        {
                            _bmpControl.BmpOpIndex = index;
                            break;
                        }
                    }
                    break;
            }
        }

        private void pic_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (_startPos.IsEmpty)
                        return;
                    // A non-zero ChangeMode edits only the single entry hit on press; otherwise
                    // every checked and Selected entry is moved.
                    if (_bmpControl.ChangeMode != 0)
                    {
                        MyBitmapOp tempOp = _bmpOp[_bmpControl.BmpOpIndex];
                        switch (_bmpControl.ChangeMode)
                        {

                            // Mode 9 moves the hit entry's Pt by the drag, whether or not that
                            // entry is Selected.
                            case (EnumMousePos)9:

                                tempOp.Pt.X += (_endPos.X - _startPos.X) / _zoom;
                                tempOp.Pt.Y += (_endPos.Y - _startPos.Y) / _zoom;

                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;

                            // Modes 1 to 8 edit TRect, which holds offsets to the entry's position
                            // and size: the move handler places it at Pt plus TRect with size
                            // Width plus TRect.Width. Mode 1 drags the top-left corner, so the
                            // bottom-right stays put; a drag of (20, 10) pixels at _zoom 2 adds 10
                            // to X, subtracts 10 from Width, adds 5 to Y and subtracts 5 from
                            // Height.
                            case (EnumMousePos)1:
                                tempOp.TRect.Y += (_endPos.Y - _startPos.Y) / _zoom;
                                tempOp.TRect.Height -= (_endPos.Y - _startPos.Y) / _zoom;
                                tempOp.TRect.X += (_endPos.X - _startPos.X) / _zoom;
                                tempOp.TRect.Width -= (_endPos.X - _startPos.X) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;

                                break;

                            // Mode 2 is the top-right corner: the top edge moves, and the width
                            // grows with the X delta.
                            case (EnumMousePos)2:
                                tempOp.TRect.Y += (_endPos.Y - _startPos.Y) / _zoom;
                                tempOp.TRect.Height -= (_endPos.Y - _startPos.Y) / _zoom;
                                tempOp.TRect.Width += (_endPos.X - _startPos.X) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;

                            // Mode 3 is the bottom-left corner: the left edge moves, and the
                            // height grows with the Y delta.
                            case (EnumMousePos)3:
                                tempOp.TRect.X += (_endPos.X - _startPos.X) / _zoom;
                                tempOp.TRect.Width -= (_endPos.X - _startPos.X) / _zoom;
                                tempOp.TRect.Height += (_endPos.Y - _startPos.Y) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;

                            // Mode 4 is the bottom-right corner, so only the size changes.
                            case (EnumMousePos)4:
                                tempOp.TRect.Width += (_endPos.X - _startPos.X) / _zoom;
                                tempOp.TRect.Height += (_endPos.Y - _startPos.Y) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;

                            // Modes 5 to 8 are the top, left, right and bottom edges, each
                            // changing one axis.
                            case (EnumMousePos)5:
                                tempOp.TRect.Y += (_endPos.Y - _startPos.Y) / _zoom;
                                tempOp.TRect.Height -= (_endPos.Y - _startPos.Y) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;
                            case (EnumMousePos)6:
                                tempOp.TRect.X += (_endPos.X - _startPos.X) / _zoom;
                                tempOp.TRect.Width -= (_endPos.X - _startPos.X) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;
                            case (EnumMousePos)7:
                                tempOp.TRect.Width += (_endPos.X - _startPos.X) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;
                            case (EnumMousePos)8:
                                tempOp.TRect.Height += (_endPos.Y - _startPos.Y) / _zoom;
                                _bmpOp[_bmpControl.BmpOpIndex] = tempOp;
                                break;
                        }
                    }
                    else
                    {
                        // Group move: the same unscaled delta is added to each checked and
                        // Selected entry's Pt.
                        MyBitmapOp tempOp = new MyBitmapOp();
                        int index = 0;
                        for (int i = 0; i < picList.listViewPic.CheckedItems.Count; i++)
                        {
                            index = (int)picList.listViewPic.CheckedItems[i].Tag;
                            if (!_bmpOp[index].Selected)
                                continue;
                            tempOp = _bmpOp[index];
                            tempOp.Pt.X += (_endPos.X - _startPos.X) / _zoom;
                            tempOp.Pt.Y += (_endPos.Y - _startPos.Y) / _zoom;
                            
                            _bmpOp[index] = tempOp;
                        }

                    }
                    // Clearing both points and ChangeMode ends the drag, so later left-button
                    // moves do nothing until the next press.
                    _endPos =
                    _startPos = PointF.Empty;
                    _bmpControl.ChangeMode = 0;
                    picTextureSetting.Invalidate();
                    break;
            }
            // A no-button move is sent so the hover cursor is refreshed for the spot where the
            // button was released.
            pic_MouseMove(sender,
                new MouseEventArgs(MouseButtons.None, 0, e.X, e.Y, 0));
        }

        private void pic_MouseMove(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    if (_bmpOp.Count > 0)
                    {
                        int index = -1;
                        // Finds the first checked entry with a handle or its body under the
                        // cursor. If none hits, the loop leaves ChangeMode at the last result,
                        // which is zero.
                        for (int i = 0; i < picList.listViewPic.CheckedItems.Count; i++)
                        {
                            index = (int)picList.listViewPic.CheckedItems[i].Tag;
                            _bmpControl.ChangeMode = RectChange(_bmpOp[index], (PointF)e.Location);
                            if (_bmpControl.ChangeMode != 0)
                            {
                                break;
                            }
                        }
                        // Corners 1 and 4 get the NW-SE cursor and corners 2 and 3 the NE-SW one;
                        // edges 5 and 8 get the vertical cursor, edges 6 and 7 the horizontal one,
                        // and the body (9) the move cursor.
                        switch (_bmpControl.ChangeMode)
                        {

                            case (EnumMousePos)1:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                                break;

                            case (EnumMousePos)2:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeNESW;
                                break;

                            case (EnumMousePos)3:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeNESW;
                                break;

                            case (EnumMousePos)4:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                                break;

                            case (EnumMousePos)5:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeNS;
                                break;
                            case (EnumMousePos)6:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeWE;
                                break;
                            case (EnumMousePos)7:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeWE;
                                break;
                            case (EnumMousePos)8:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeNS;
                                break;
                            case (EnumMousePos)9:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.SizeAll;
                                break;
                            default:
                                picTextureSetting.Cursor = System.Windows.Forms.Cursors.Arrow;
                                break;
                        }
                        // ChangeMode is reset so that hovering never leaves a pending mode for the
                        // release handler; only a press sets it for a drag.
                        _bmpControl.ChangeMode = 0;
                    }
                    break;
                case MouseButtons.Left:
                    if (_startPos.IsEmpty)
                        return;
                    // The previous end is kept, so a move that would shrink the entry too far can
                    // be undone axis by axis.
                    PointF tempP = _endPos;
                    _endPos = (PointF)e.Location;
                    if (_bmpControl.ChangeMode != 0)
                    {
                        float lx, ly, lw, lh;
                        float rate;
                        // lx, ly, lw and lh form the entry's on-screen rectangle: its unscaled
                        // position (Pt plus pan plus the TRect offset) is scaled by _zoom about
                        // _centerP. rate is width over height, so a 200 by 100 entry gives 2.
                        lx = _zoom * (_bmpOp[_bmpControl.BmpOpIndex].Pt.X + _mMouseMove.X + _bmpOp[_bmpControl.BmpOpIndex].TRect.X - _centerP.X) + _centerP.X;
                        ly = _zoom * (_bmpOp[_bmpControl.BmpOpIndex].Pt.Y + _mMouseMove.Y + _bmpOp[_bmpControl.BmpOpIndex].TRect.Y - _centerP.Y) + _centerP.Y;
                        lw = (_bmpOp[_bmpControl.BmpOpIndex].Width + _bmpOp[_bmpControl.BmpOpIndex].TRect.Width) * _zoom;
                        lh = (_bmpOp[_bmpControl.BmpOpIndex].Height + _bmpOp[_bmpControl.BmpOpIndex].TRect.Height) * _zoom;
                        rate = (_bmpOp[_bmpControl.BmpOpIndex].Width + _bmpOp[_bmpControl.BmpOpIndex].TRect.Width) / (_bmpOp[_bmpControl.BmpOpIndex].Height + _bmpOp[_bmpControl.BmpOpIndex].TRect.Height);

                        switch (_bmpControl.ChangeMode)
                        {
                            case (EnumMousePos)1:
                                // Each mode rejects the part of a move that would make an
                                // on-screen side shorter than twice _band, by restoring that
                                // coordinate from tempP. For example, for a top-left drag with lw
                                // 100 and _band 5, a move of 95 pixels right leaves 5, which is
                                // under 10, so X stays where it was.
                                if ((_band * 2) > (lw - (_endPos.X - _startPos.X)))
                                    _endPos.X = tempP.X;
                                if ((_band * 2) > (lh - (_endPos.Y - _startPos.Y)))
                                    _endPos.Y = tempP.Y;
                                // With _bIsIsocon set, the end point is replaced by the point on
                                // the top-left to bottom-right diagonal nearest the cursor (the
                                // foot of the perpendicular on the line of slope 1/rate through
                                // lx, ly), so a corner drag follows the width-to-height ratio. If
                                // that point breaks the minimum on either axis, the whole move is
                                // undone.
                                if (_bIsIsocon)
                                {
                                    _endPos.X = (e.Y - ly + e.X * rate + lx / rate) / (rate + 1 / rate);
                                    _endPos.Y = (e.X - lx + e.Y / rate + ly * rate) / (rate + 1 / rate);
                                    if ((_band * 2) > (lh - (_endPos.Y - _startPos.Y)) || (_band * 2) > (lw - (_endPos.X - _startPos.X)))
                                        _endPos = tempP;
                                }
                                break;

                            case (EnumMousePos)4:
                                if ((_band * 2) > (lw + (_endPos.X - _startPos.X)))
                                    _endPos.X = tempP.X;
                                if ((_band * 2) > (lh + (_endPos.Y - _startPos.Y)))
                                    _endPos.Y = tempP.Y;

                                if (_bIsIsocon)
                                {
                                    _endPos.X = (e.Y - ly + e.X * rate + lx / rate) / (rate + 1 / rate);
                                    _endPos.Y = (e.X - lx + e.Y / rate + ly * rate) / (rate + 1 / rate);
                                    if ((_band * 2) > (lw + (_endPos.X - _startPos.X)) || (_band * 2) > (lh + (_endPos.Y - _startPos.Y)))
                                        _endPos = tempP;
                                }
                                break;

                            case (EnumMousePos)2:
                                if ((_band * 2) > (lw + (_endPos.X - _startPos.X)))
                                    _endPos.X = tempP.X;
                                if ((_band * 2) > (lh - (_endPos.Y - _startPos.Y)))
                                    _endPos.Y = tempP.Y;
                                if (_bIsIsocon)
                                {
                                    // For the top-right and bottom-left corners, the cursor is
                                    // instead projected onto the other diagonal, the line of slope
                                    // -1/rate through (lx + lw, ly).
                                    _endPos.X = (ly - e.Y + e.X * rate + (lx + lw) / rate) / (rate + 1 / rate);
                                    _endPos.Y = (lx + lw - e.X + e.Y / rate + ly * rate) / (rate + 1 / rate);
                                    if ((_band * 2) > (lh - (_endPos.Y - _startPos.Y)) || (_band * 2) > (lw + (_endPos.X - _startPos.X)))
                                        _endPos = tempP;
                                }
                                break;

                            case (EnumMousePos)3:
                                if ((_band * 2) > (lw - (_endPos.X - _startPos.X)))
                                    _endPos.X = tempP.X;
                                if ((_band * 2) > (lh + (_endPos.Y - _startPos.Y)))
                                    _endPos.Y = tempP.Y;
                                if (_bIsIsocon)
                                {
                                    _endPos.X = (ly - e.Y + e.X * rate + (lx + lw) / rate) / (rate + 1 / rate);
                                    _endPos.Y = (lx + lw - e.X + e.Y / rate + ly * rate) / (rate + 1 / rate);
                                    if ((_band * 2) > (lw - (_endPos.X - _startPos.X)) || (_band * 2) > (lh + (_endPos.Y - _startPos.Y)))
                                        _endPos = tempP;
                                }
                                break;
                            // Edge modes check only the axis they change; mode 9 and group moves
                            // skip these limits.
                            case (EnumMousePos)5:
                                if ((_band * 2) > (lh - (_endPos.Y - _startPos.Y)))
                                    _endPos.Y = tempP.Y;
                                break;
                            case (EnumMousePos)6:
                                if ((_band * 2) > (lw - (_endPos.X - _startPos.X)))
                                    _endPos.X = tempP.X;
                                break;
                            case (EnumMousePos)7:
                                if ((_band * 2) > (lw + (_endPos.X - _startPos.X)))
                                    _endPos.X = tempP.X;
                                break;
                            case (EnumMousePos)8:
                                if ((_band * 2) > (lh + (_endPos.Y - _startPos.Y)))
                                    _endPos.Y = tempP.Y;
                                break;
                        }
                    }
                    // pic_MouseUp applies this limited _endPos on release, so the limits set here
                    // decide the final change.
                    picTextureSetting.Invalidate();
                    break;
            }
        }
        #endregion
    }
}
