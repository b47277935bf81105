/*
 * Lets the user drag a WinForms control with the mouse. The control that receives the mouse events
 * can differ from the control that moves, and the moved control can be kept inside X/Y bounds.
 * MouseDown records the screen cursor and the moved control's location. MouseMove repositions the
 * control by the cursor delta while a drag flag is set. MouseUp and MouseLeave clear the flag, and
 * MouseUp also saves visibility and position through XmlCommon.SaveMany. When HidingEvent is set,
 * crossing the left or right bound pushes the control out past that bound and reports the side
 * instead of clamping, and FireHiddEvent triggers the same move without a drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 控制拖放事件
    /// </summary>
    public class DragControl
    {
        /// <summary>
        /// The control whose Location is changed; the constructors taking toBeControl let it differ
        /// from _focusControl, which receives the mouse events and the move cursor.
        /// </summary>
        private Control _toBeContrl = null; //要移動的Control
        private Control _focusControl = null; //FocusControl

        /// <summary>
        /// Set on MouseDown and cleared on MouseUp, on MouseLeave, or when a hide is triggered;
        /// MouseMove does nothing while it is false.
        /// </summary>
        private bool _bCanDrag = false;     //是否可拖动

        /// <summary>
        /// Screen cursor position at MouseDown. Screen coordinates keep the delta stable even
        /// though the control moves under the cursor, which event-relative coordinates would not.
        /// </summary>
        private int _dragX = 0;
        private int _dragY = 0;

        /// <summary>
        /// Location of the moved control at MouseDown; each new position is this plus the cursor
        /// delta since then.
        /// </summary>
        private int _contrlOldX = 0;
        private int _contrlOldY = 0;

        /// <summary>
        /// Bounds in the parent's coordinates. A negative value (the default -1) disables that
        /// bound, because every check requires it to be &gt;= 0. MaxX and MaxY limit the right and
        /// bottom edges.
        /// </summary>
        public int MinX = -1;
        public int MaxX = -1;
        public int MinY = -1;
        public int MaxY = -1;

        //出界就打給發這個
        public Action<int> HidingEvent = null;

        public DragControl(Control contrl)
        {
            _focusControl = contrl;
            _toBeContrl = contrl;
            contrl.Cursor = Cursors.SizeAll;
            RegisterEvent();
        }

        public DragControl(Control contrl, Point minPt, Point maxPt)
        {
            MinX = minPt.X;
            MinY = minPt.Y;
            MaxX = maxPt.X;
            MaxY = maxPt.Y;
            _toBeContrl = contrl;
            _focusControl = contrl;
            contrl.Cursor = Cursors.SizeAll;
            RegisterEvent();
        }

        /// <summary>
        /// Here contrl receives the mouse and gets the cursor, while toBeControl is the control
        /// that moves.
        /// </summary>
        public DragControl(Control contrl, Control toBeControl)
        {
            _toBeContrl = toBeControl;
            _focusControl = contrl;
            contrl.Cursor = Cursors.SizeAll;
            RegisterEvent();
        }

        public DragControl(Control contrl, Control toBeControl, Point minPt, Point maxPt)
        {
            MinX = minPt.X;
            MinY = minPt.Y;
            MaxX = maxPt.X;
            MaxY = maxPt.Y;
            _toBeContrl = toBeControl;
            _focusControl = contrl;
            contrl.Cursor = Cursors.SizeAll;
            RegisterEvent();
        }

        public void RegisterEvent()
        {
            // Detaching first means a repeated RegisterEvent call does not attach each handler
            // twice.
            DisposeEvent();

            _focusControl.MouseDown += new System.Windows.Forms.MouseEventHandler(Control_MouseDown);
            _focusControl.MouseMove += new MouseEventHandler(Control_MouseMove);
            _focusControl.MouseUp += new MouseEventHandler(Control_MouseUp);
            _focusControl.MouseLeave += Control_MouseLeave;
        }

        public void DisposeEvent()
        {
            _focusControl.MouseDown -= Control_MouseDown;
            _focusControl.MouseMove -= Control_MouseMove;
            _focusControl.MouseUp -= Control_MouseUp;
            _focusControl.MouseLeave -= Control_MouseLeave;
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            _bCanDrag = true;
            _dragX = Control.MousePosition.X;
            _dragY = Control.MousePosition.Y;

            // 保留要移動控制項的当前x和y坐标
            _contrlOldX = _toBeContrl.Location.X;
            _contrlOldY = _toBeContrl.Location.Y;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (_bCanDrag)
            {
                Point pt;
                pt = new Point();
                // Example: with the control at X 100, the mouse pressed at screen X 500 and now at
                // 530, pt.X is 130.
                pt.X = _contrlOldX + Control.MousePosition.X - _dragX;
                pt.Y = _contrlOldY + Control.MousePosition.Y - _dragY;

                // Continuing the example with MaxX 400 and width 300: 130 + 300 > 400, so X is
                // clamped to 100. If HidingEvent is set, X instead becomes 410 (fully past the
                // bound), the drag ends, and HidingEvent(1) is raised before Location changes.
                if (MaxX >= 0 && pt.X + _toBeContrl.Width > MaxX)
                {
                    if (HidingEvent != null)
                    {
                        pt.X = MaxX + 10;
                        _bCanDrag = false;
                        HidingEvent(1);
                    }
                    else
                        pt.X = MaxX - _toBeContrl.Width;
                }
                // Vertical bounds always clamp; only horizontal crossings can hide the control.
                if (MaxY >= 0 && pt.Y + _toBeContrl.Height > MaxY)
                    pt.Y = MaxY - _toBeContrl.Height;

                // This check runs after the right-bound check, so its X overrides that result when
                // both bounds are crossed. Hiding puts the control's right edge exactly at MinX.
                if (MinX >= 0 && pt.X < MinX)
                {
                    if (HidingEvent != null)
                    {
                        pt.X = MinX - _toBeContrl.Width;
                        _bCanDrag = false;
                        HidingEvent(0);
                    }
                    else
                        pt.X = MinX;
                }
                if (MinY >= 0 && pt.Y < MinY)
                    pt.Y = MinY;

                _toBeContrl.Location = pt;
            }
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            _bCanDrag = false;

            // Runs on every mouse-up, even when nothing moved. It saves under "ToolPanel" using
            // the part of Name after the last underscore (the whole name if there is none), "1" or
            // "0" for Visible, then X and Y.
            XmlCommon.SaveMany("ToolPanel", _toBeContrl.Name.Substring(_toBeContrl.Name.LastIndexOf("_") + 1),
                _toBeContrl.Visible ? "1" : "0", _toBeContrl.Location.X.ToString(), _toBeContrl.Location.Y.ToString());
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            _bCanDrag = false;
        }

        /// <summary>
        /// A value of p &gt; 0 sends the control out to the right; zero or negative sends it out to
        /// the left.
        /// </summary>
        public void FireHiddEvent(int p)
        {
            if (p > 0)
            {
                HiddToRight();
            }
            else
            {
                HiddToLeft();
            }
        }

        private void HiddToLeft()
        {
            Point pt;
            // pt starts at (0,0), so the control's Y becomes 0. Without HidingEvent, X is MinX.
            pt = new Point();
            if (HidingEvent != null)
            {
                pt.X = MinX - _toBeContrl.Width;
                _bCanDrag = false;
                HidingEvent(0);
            }
            else
                pt.X = MinX;

            _toBeContrl.Location = pt;
        }

        private void HiddToRight()
        {
            Point pt;
            // As in HiddToLeft, Y becomes 0. X is either MaxX + 10 or right-aligned to MaxX.
            pt = new Point();
            if (HidingEvent != null)
            {
                pt.X = MaxX + 10;
                _bCanDrag = false;
                HidingEvent(1);
            }
            else
                pt.X = MaxX - _toBeContrl.Width;

            _toBeContrl.Location = pt;
        }
    }
}
