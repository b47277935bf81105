/*
 * Keeps one on/off switch per drawing tool and turns each change of a switch into a rewiring of
 * the control's mouse, paint and leave handlers. Every public switch property passes through
 * SetButton. SetButton records the chosen DesignTool in _tool, then either rebuilds that tool's
 * wiring through OnEscPart or detaches everything through SubEvent. ResetEvent rebuilds the wiring
 * from the switch fields alone, in a fixed priority order. The per-tool methods follow one
 * sequence: set _tool, call SubEvent, attach the tool's handlers, sometimes add point catching,
 * call LastRunevent and sometimes post a status message.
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
    // 工具开关（窗体的工具按钮）、键状态，以及开关对应的事件挂接
    public partial class PicDesign
    {
        #region 与二级菜单的相关属性
        /// <summary>
        /// Each switch property stores its own field and hands the matching DesignTool to
        /// SetButton. SetButton never touches the other switch fields, so turning one switch on
        /// leaves the others as they were.
        /// </summary>
        public bool AllMoveButton { get { return _AllMoveButton; } set { SetButton(ref _AllMoveButton, value, DesignTool.AllMove); } }
        public bool ZoomButton { get { return _ZoomButton; } set { SetButton(ref _ZoomButton, value, DesignTool.Zoom); } }
        public bool RulerButton { get { return _RulerButton; } set { SetButton(ref _RulerButton, value, DesignTool.Ruler); } }
        public bool CtrlButton { get { return _CtrlButton; } set { SetButton(ref _CtrlButton, value, DesignTool.Control); } }
        public bool LineButton { get { return _LineButton; } set { SetButton(ref _LineButton, value, DesignTool.Line); } }
        public bool CircleButton { get { return _CircleButton; } set { SetButton(ref _CircleButton, value, DesignTool.Circle); } }
        public bool ArcButton { get { return _ArcButton; } set { SetButton(ref _ArcButton, value, DesignTool.Arc); } }
        public bool ArcTwoButton { get { return _ArcTwoButton; } set { SetButton(ref _ArcTwoButton, value, DesignTool.ArcTwo); } }
        public bool ArcThreeButton { get { return _ArcThreeButton; } set { SetButton(ref _ArcThreeButton, value, DesignTool.ArcThree); } }
        public bool BezierButton { get { return _BezierButton; } set { SetButton(ref _BezierButton, value, DesignTool.Bezier); } }
        public bool RectButton { get { return _RectButton; } set { SetButton(ref _RectButton, value, DesignTool.Rect); } }
        public bool HalfRectButton { get { return _HalfRectButton; } set { SetButton(ref _HalfRectButton, value, DesignTool.HalfRect); } }
        public bool SignLongButton { get { return _SignLongButton; } set { SetButton(ref _SignLongButton, value, DesignTool.Sign); } }
        public bool SignAngleButton { get { return _SignAngleButton; } set { SetButton(ref _SignAngleButton, value, DesignTool.AngleSign); } }
        public bool ModifyButton { get { return _ModifyButton; } set { SetButton(ref _ModifyButton, value, DesignTool.Modify); } }
        public bool CutButton { get { return _CutButton; } set { SetButton(ref _CutButton, value, DesignTool.Cut); } }
        public bool MakeArcButton { get { return _MakeArcButton; } set { SetButton(ref _MakeArcButton, value, DesignTool.MakeArc); } }
        public bool MirrorButton { get { return _MirrorButton; } set { SetButton(ref _MirrorButton, value, DesignTool.Mirror); } }
        public bool ContainButton { get { return _ContainButton; } set { SetButton(ref _ContainButton, value, DesignTool.Contain); } }
        public bool FoldLineButton { get { return _FoldLineButton; } set { SetButton(ref _FoldLineButton, value, DesignTool.FoldLine); } }
        public bool ExtendButton { get { return _ExtendButton; } set { SetButton(ref _ExtendButton, value, DesignTool.Extend); } }
        public bool RotationButton { get { return _RotationButton; } set { SetButton(ref _RotationButton, value, DesignTool.Rotation); } }
        public bool SignTxtButton { get { return _SignTxtButton; } set { SetButton(ref _SignTxtButton, value, DesignTool.SignTxt); } }
        public bool PickFaceButton { get { return _PickFaceButton; } set { SetButton(ref _PickFaceButton, value, DesignTool.PickFace); } }

        /// <summary>
        /// 同值不动作；打开时经 OnEscPart 重新挂接该工具的事件，关闭时卸下所有工具事件
        /// </summary>
        private void SetButton(ref bool button, bool value, DesignTool tool)
        {
            // Assigning the current value again returns at once, so setting ZoomButton = true
            // twice does not rewire the handlers a second time.
            if (button == value) return;
            button = value;
            if (button)
            {
                // _tool is set before OnEscPart is called, so that call already sees the newly
                // chosen tool.
                _tool = tool;
                OnEscPart();
            }
            else
            {
                // Turning any switch off resets _tool to None and detaches the handlers, whatever
                // the other switch fields still hold. ResetEvent can later re-attach handlers from
                // those fields.
                _tool = DesignTool.None;
                SubEvent();
            }
        }
        #endregion

        #region 键状态
        public bool IsF8 { get { return _isF8; } set { _isF8 = value; } }
        /// <summary>
        /// Only the Ctrl state forces a repaint when it changes. The other key flags only store the
        /// value.
        /// </summary>
        public bool IsCtrl { get { return _isCtrl; } set { _isCtrl = value; Invalidate(); } }
        public bool IsShift { get { return _isShift; } set { _isShift = value; } }
        public bool IsSpace { get { return _isSpace; } set { _isSpace = value; } }
        public bool IsAdd { get { return _isAdd; } set { _isAdd = value; } }
        public bool IsDelete { get { return _isDelete; } set { _isDelete = value; } }
        #endregion

        /// <summary>
        /// 按已打开的工具开关挂接事件，按下列顺序只取第一个；都没打开时卸下所有工具事件
        /// </summary>
        public void ResetEvent()
        {
            // The priority order differs from the order the properties are declared in. Ctrl comes
            // first and Ruler, AllMove and Zoom come last, so when both _LineButton and
            // _ZoomButton are set, LineEvent wins.
            if (_CtrlButton) CtrlEvent();
            else if (_LineButton) LineEvent();
            else if (_CircleButton) CircleEvent();
            else if (_ArcButton) ArcEvent();
            else if (_ArcTwoButton) ArcTwoEvent();
            else if (_ArcThreeButton) ArcThreeEvent();
            else if (_BezierButton) BezierEvent();
            else if (_RectButton) RectEvent();
            else if (_HalfRectButton) HalfRectEvent();
            else if (_SignLongButton) SignLongEvent();
            else if (_SignAngleButton) SignAngleEvent();
            else if (_SignTxtButton) SignTxtEvent();
            else if (_ModifyButton) ModifyEvent();
            else if (_CutButton) CutEvent();
            else if (_MakeArcButton) MakeArcEvent();
            else if (_MirrorButton) MirrorEvent();
            else if (_RotationButton) RotationEvent();
            else if (_ContainButton) ContainEvent();
            else if (_FoldLineButton) FoldLineEvent();
            else if (_ExtendButton) ExtendEvent();
            else if (_PickFaceButton) PickFaceEvent();
            else if (_RulerButton) RulerEvent();
            else if (_AllMoveButton) AllMoveEvent();
            else if (_ZoomButton) ZoomEvent();
            else SubEvent();
        }

        #region 各工具的事件挂接
        void BezierEvent()
        {
            // _tool is assigned again here because ResetEvent calls these methods directly,
            // without going through SetButton.
            _tool = DesignTool.Bezier;
            // SubEvent runs before any += so that the previous tool's handlers are not left
            // attached alongside the new ones.
            SubEvent();
            this.MouseDown += new MouseEventHandler(Bezier_MouseDown);
            this.MouseUp += new MouseEventHandler(Bezier_MouseUp);
            this.MouseMove += new MouseEventHandler(Bezier_MouseMove);
            this.Paint += new PaintEventHandler(Bezier_Paint);
            // Point catching is attached after the tool's own handlers. Delegates are invoked in
            // the order they were added, so the tool's handlers run first within each event.
            CatchTargetPointEvent();
            LastRunevent();
            // The null-conditional call posts the message only when a listener is attached to
            // StatusBarVisible. msg8 is also the message the rectangle tool posts.
            StatusBarVisible?.Invoke(msg8);
        }
        void RectEvent()
        {
            _tool = DesignTool.Rect;
            SubEvent();
            // The typed-input delegates are repointed: the length slot now receives the rectangle
            // width and the angle slot receives its height.
            EnterLength = RectEnterWidth;
            EnterAngle = RectEnterHeight;
            this.MouseDown += new MouseEventHandler(RectS_MouseDown);
            this.MouseMove += new MouseEventHandler(Rect_MouseMove);
            this.Paint += new PaintEventHandler(Rect_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            StatusBarVisible?.Invoke(msg8);
        }
        void HalfRectEvent()
        {
            _tool = DesignTool.HalfRect;
            SubEvent();
            // Only the length slot is repointed for the half rectangle, and it takes the width.
            EnterLength = HalfRectEnterWidth;
            this.MouseDown += new MouseEventHandler(HalfRectS_MouseDown);
            this.MouseMove += new MouseEventHandler(HalfRect_MouseMove);
            this.Paint += new PaintEventHandler(HalfRect_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            StatusBarVisible?.Invoke(msg42);
        }
        /// <summary>
        /// Unlike most drawing tools, SignTxt attaches no point catching and posts no status
        /// message.
        /// </summary>
        void SignTxtEvent()
        {
            _tool = DesignTool.SignTxt;
            SubEvent();
            this.MouseDown += new MouseEventHandler(SignTxt_MouseDown);
            this.MouseMove += new MouseEventHandler(SignTxt_MouseMove);
            this.MouseUp += new MouseEventHandler(SignTxt_MouseUp);
            this.Paint += new PaintEventHandler(SignTxt_Paint);
            LastRunevent();
        }
        void ModifyEvent()
        {
            _tool = DesignTool.Modify;
            SubEvent();
            // _isLine is set to true after SubEvent each time Modify is entered, so the tool
            // starts from that state every time.
            _isLine = true;
            this.MouseDown += new MouseEventHandler(Modify_MouseDown);
            this.MouseMove += new MouseEventHandler(Modify_MouseMove);
            this.Paint += new PaintEventHandler(Modify_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            StatusBarVisible?.Invoke(msg30);
        }
        /// <summary>
        /// 切边工具：先点选切割线（确认键结束），再点掉不要的线段
        /// </summary>
        void CutEvent()
        {
            _tool = DesignTool.Cut;
            SubEvent();
            // _cutList is emptied so that cutting lines picked in an earlier session do not carry
            // over.
            _cutList.Clear();
            // EnterUp now routes the confirm key to CutKeyUp.
            EnterUp = CutKeyUp;
            // Only the first-step click handler is attached by this method. Cut_Paint is attached
            // from the start, so the picked pieces are drawn in both steps.
            this.MouseDown += new MouseEventHandler(Cut_MouseDown1);
            this.Paint += new PaintEventHandler(Cut_Paint);
            LastRunevent();
            StatusBarVisible?.Invoke(msg4);
        }
        void MakeArcEvent()
        {
            _tool = DesignTool.MakeArc;
            SubEvent();
            this.MouseDown += new MouseEventHandler(MakeArc_MouseDown1);
            this.Paint += new PaintEventHandler(MakeArc_Paint);
            // The catching move and paint handlers are attached directly rather than through
            // CatchTargetPointEvent. ExtendEvent does the same.
            this.MouseMove += new MouseEventHandler(Catch_MouseMove);
            this.Paint += new PaintEventHandler(CatchTargetPoint_Paint);
            LastRunevent();
            StatusBarVisible?.Invoke(msg9);
        }
        void MirrorEvent()
        {
            _tool = DesignTool.Mirror;
            SubEvent();
            this.MouseDown += new MouseEventHandler(Mirror_MouseDown);
            this.MouseMove += new MouseEventHandler(Mirror_MouseMove);
            this.Paint += new PaintEventHandler(Mirror_Paint);
            CatchTargetPointEvent();
            LastRunevent();
        }
        void RotationEvent()
        {
            _tool = DesignTool.Rotation;
            SubEvent();
            this.MouseDown += new MouseEventHandler(Rotation_MouseDown);
            this.MouseMove += new MouseEventHandler(Rotation_MouseMove);
            this.Paint += new PaintEventHandler(Rotation_Paint);
            CatchTargetPointEvent();
            LastRunevent();
        }
        void FoldLineEvent()
        {
            _tool = DesignTool.FoldLine;
            SubEvent();
            this.MouseDown += new MouseEventHandler(FoldLine_MouseDown);
            this.MouseMove += new MouseEventHandler(FoldLine_MouseMove);
            this.Paint += new PaintEventHandler(FoldLine_Paint);
            CatchTargetPointEvent();
            LastRunevent();
        }
        void ExtendEvent()
        {
            _tool = DesignTool.Extend;
            SubEvent();
            this.MouseDown += new MouseEventHandler(Extend_MouseDown1);
            // As with MakeArc, catching is wired by hand here, and msg6 is posted afterwards.
            this.MouseMove += new MouseEventHandler(Catch_MouseMove);
            this.Paint += new PaintEventHandler(CatchTargetPoint_Paint);
            LastRunevent();
            StatusBarVisible?.Invoke(msg6);
        }
        /// <summary>
        /// 选面：找出外框与各小面后，单击看面、双击挑主面
        /// </summary>
        void PickFaceEvent()
        {
            _tool = DesignTool.PickFace;
            SubEvent();
            // All three face collections are emptied before PrepareFaces runs, so faces from an
            // earlier pick do not mix with the new ones.
            _Minfaces.Clear();
            _faceName.Clear();
            _linesGot.Clear();
            // PrepareFaces reads the current _partsList and fills _plines, _pdots and _pdotsSave
            // through out parameters. PickFace is called only after those fields are filled.
            new PickFaceClass().PrepareFaces(_partsList, out _plines, out _pdots, out _pdotsSave);
            PickFace();
            // Face picking listens to MouseUp and MouseDoubleClick rather than MouseDown.
            this.MouseUp += new MouseEventHandler(PickFace_MouseUp);
            this.MouseDoubleClick += new MouseEventHandler(PickFace_MouseDoubleClick);
            this.Paint += new PaintEventHandler(PickFace_Paint);
            LastRunevent();
        }
        void AllMoveEvent()
        {
            _tool = DesignTool.AllMove;
            SubEvent();
            this.MouseDown += new MouseEventHandler(AllMove_MouseDown);
            this.MouseMove += new MouseEventHandler(AllMove_MouseMove);
            this.MouseUp += new MouseEventHandler(AllMove_MouseUp);
            // AllMove and Zoom are the only tools here that also listen to MouseLeave, and neither
            // of them attaches point catching.
            this.MouseLeave += new EventHandler(AllMove_MouseLeave);
            LastRunevent();
        }
        void ZoomEvent()
        {
            _tool = DesignTool.Zoom;
            SubEvent();
            this.MouseDown += new MouseEventHandler(Zoom_MouseDown);
            this.MouseMove += new MouseEventHandler(Zoom_MouseMove);
            this.MouseUp += new MouseEventHandler(Zoom_MouseUp);
            this.MouseLeave += new EventHandler(Zoom_MouseLeave);
            // Zoom adds a paint handler, while AllMove has none.
            this.Paint += new PaintEventHandler(Zoom_Paint);
            LastRunevent();
        }
        #endregion
    }
}
