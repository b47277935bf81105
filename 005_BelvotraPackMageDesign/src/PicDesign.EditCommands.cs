/*
 * Holds the editing commands of a zoomable drawing control: wheel zoom, typed point entry, delete,
 * copy and paste, undo and redo, selection, adding parts and signs, line attributes and a text
 * report of the selection. Parts live in _partsList under integer ids taken from the _name
 * counter, and _pickedList holds the selected ids. Each edit pushes OpsCAD records onto _undo,
 * stamped with one OLE Automation date per command, so undo and redo replay a whole command as one
 * batch; new edits clear _redo. After the selection changes, SetEnableLA notifies listeners, sets
 * up the next mouse-up action and recomputes the selection's bounding box through MathPickedSize.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace Belvotra.PackMage.Design
{
    using BaseForDraw;
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// 滚轮缩放
        /// </summary>
        public void ZoomChange(int delta)
        {
            // In-progress points are first converted to unzoomed design coordinates, and after the
            // zoom changes they are converted back with the new factor, so they stay over the same
            // design location instead of drifting on screen.
            PointF tmpp;
            PointF tmpc;
            PointF tmpe;
            PointF tstp;
            PointF tedp;
            tmpp = tmpp = tmpc = tmpe = tstp = tedp = PointF.Empty;
            // The conversion is skipped when the current tool's flags are contained in
            // TCircle|Slot.
            if (!(DesignTool.TCircle | DesignTool.Slot).HasFlag(_tool))
            {
                if (!_stp.IsEmpty)
                {
                    tmpp = NotZoomPoint(_stp);
                }
                if (!_ctp.IsEmpty)
                {
                    tmpc = NotZoomPoint(_ctp);
                }
                if (!_edp.IsEmpty)
                {
                    tmpe = NotZoomPoint(_edp);
                }
                if (!_tstp.IsEmpty)
                {
                    tstp = NotZoomPoint(_tstp);
                }
                if (!_tedp.IsEmpty)
                {
                    tedp = NotZoomPoint(_tedp);
                }
                if (!DesignTool.Sign.HasFlag(_tool))
                {
                    _arcR /= _zoom;
                }
            }
            // Each wheel event moves _zoomer by 3, whatever the size of delta, and the zoom factor
            // is the cube of _zoomer/100, so steps grow larger as the zoom increases.
            _zoomer += delta > 0 ? 3 : -3;
            // An out-of-range step is undone. From the reset value of 100, the lowest reachable
            // value is 22, since 0.22³ ≈ 0.0106 while 19 gives 0.0069, below 0.01. The highest is
            // 1003, giving a zoom of about 1009.
            if (!(_zoomer > 0 && !(_zoomer / 100f * (_zoomer / 100f) * (_zoomer / 100f) < 0.01f)) || _zoomer > 1003)
                _zoomer -= delta > 0 ? 3 : -3;
            Zoom = _zoomer / 100f * (_zoomer / 100f) * (_zoomer / 100f);
            if (!(DesignTool.TCircle | DesignTool.Slot).HasFlag(_tool))
            {
                if (!_stp.IsEmpty)
                {
                    _stp = (AttractPoint)ZoomPoint(tmpp);
                }
                if (!_ctp.IsEmpty)
                {
                    _ctp = (AttractPoint)ZoomPoint(tmpc);
                }
                if (!_edp.IsEmpty)
                {
                    _edp = (AttractPoint)ZoomPoint(tmpe);
                }
                if (!_tstp.IsEmpty)
                {
                    _tstp = (AttractPoint)ZoomPoint(tstp);
                }
                if (!_tedp.IsEmpty)
                {
                    _tedp = (AttractPoint)ZoomPoint(tedp);
                }
                if (!DesignTool.Sign.HasFlag(_tool))
                {
                    // The radius is rescaled by _zoom after Zoom has been assigned, matching the
                    // division done before the change.
                    _arcR *= _zoom;
                }
            }
            Invalidate();
        }
        /// <summary>
        /// 重制缩放比
        /// </summary>
        public void ResetZoom()
        {
            // The in-progress points and the arc radius are converted to unzoomed coordinates,
            // because the zoom returns to 1 below and they must keep their design position.
            if (!(DesignTool.TCircle | DesignTool.Slot).HasFlag(_tool))
            {
                if (!_stp.IsEmpty)
                _stp = (AttractPoint)NotZoomPoint(_stp);
                if (!_ctp.IsEmpty)
                _ctp = (AttractPoint)NotZoomPoint(_ctp);
                if (!_edp.IsEmpty)
                _edp = (AttractPoint)NotZoomPoint(_edp);
                if (!_tstp.IsEmpty)
                _tstp = (AttractPoint)NotZoomPoint(_tstp);
                if (!_tedp.IsEmpty)
                _tedp = (AttractPoint)NotZoomPoint(_tedp);
                _arcR /= _zoom;
            }
            // Both middle offsets are cleared together with the zoom, so the view returns to its
            // unshifted state.
            _tMiddleP = _middleP = PointF.Empty;
            // 100 is the _zoomer value whose cube over 100 gives exactly the Zoom of 1 set next.
            _zoomer = 100;
            Zoom = 1f;
            Invalidate();
        }
        /// <summary>
        /// 刀模模式=》点选
        /// </summary>
        public bool IsPointMode()
        {
            // True whenever no start point has been placed yet.
            return _stp.IsEmpty;
        }
        void AddTargetPoint(TargetPoint tp)
        {
            // The work is handed to StaticMethods.InvokeRun together with the designer singleton.
            Common.StaticMethods.InvokeRun(() => {
                // A point equal to one already in the list is ignored, so the same point is never
                // added twice.
                for (int i = 0; i < _targetPoints.Count; i++)
                {
                    if (_targetPoints[i].Equals(tp))
                        return;
                }
                try
                {
                    _targetPoints.Add(tp);
                    // Only points that are not assistant lines count against _targetAmount. When
                    // the limit is passed, the earliest such point in list order is dropped. For
                    // example, with a limit of 3, two assistant points and three others, adding a
                    // fourth removes the first of the others, and the assistant points are never
                    // removed here.
                    if (_targetPoints.Where(x => x.LineKind != Kind.AssistantLine).Count() > _targetAmount)
                    {
                        _targetPoints.Remove(_targetPoints.Where(x => x.LineKind != Kind.AssistantLine).FirstOrDefault());
                    }
                    Invalidate();
                }
                catch
                {
                }
            }, PackMageDesign.Singleton);
        }
        /// <summary>
        /// 输入
        /// </summary>
        public void InputTargetPoint(Action setBack)
        {
            // Only the listed tools enter typed-point mode; under any other tool the call does
            // nothing.
            switch (_tool)
            {
                case DesignTool.Control:
                case DesignTool.Line:
                case DesignTool.Arc:
                case DesignTool.ArcTwo:
                case DesignTool.ArcThree:
                case DesignTool.Sign:
                case DesignTool.Modify:
                case DesignTool.Mirror:
                case DesignTool.FoldLine:
                case DesignTool.Rect:
                case DesignTool.Bezier:
                    // The current Enter handlers are saved so that each temporary handler below
                    // can restore them after one entry.
                    TEnterLength = EnterLength;
                    TEnterAngle = EnterAngle;
                    // Handler for Enter in the length box. The entered value is used as the X
                    // part, and the Y part is read from the angle box through GetTxtAngle.
                    EnterLength = v =>
                    {
                        if (GetTxtAngle != null)
                        {
                            // With no start point, the values form an absolute point. When
                            // _ViewZwBoxOrgPoint is set, _ToOrg is subtracted, so typed values are
                            // read relative to that origin.
                            if (_stp.IsEmpty)
                            {
                                var tx = v;
                                var ty = GetTxtAngle();
                                if(_ViewZwBoxOrgPoint)
                                AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(tx - _ToOrg.X, ty - _ToOrg.Y)));
                                else
                                AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(tx, ty)));
                            }
                            else
                            {
                                var tmp = NotZoomPoint(_stp);
                                var tx = v;
                                var ty = GetTxtAngle();
                                // With a start point, the typed values are offsets from the
                                // unzoomed start. Each offset takes the sign of the side the mouse
                                // is on. Example: start at (10,10), typed 5 and 3, mouse to the
                                // left of and above the start gives (5,7).
                                if (_mouseP.X - _stp.X < 0)
                                {
                                    tx = -tx;
                                }
                                if (_mouseP.Y - _stp.Y < 0)
                                {
                                    ty = -ty;
                                }
                                AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(tmp.X + tx, tmp.Y + ty)));
                            }
                        }
                        // Teardown runs even if GetTxtAngle has no handler: the overlay painter is
                        // removed, both boxes are cleared, the saved handlers are restored,
                        // setBack is called and the input flag is cleared.
                        Paint -= InputTargetPoint_Paint;
                        if (TxtLength != null) TxtLength("", PointF.Empty);
                        if (TxtAngle != null) TxtAngle("", PointF.Empty);
                        EnterLength = TEnterLength;
                        EnterAngle = TEnterAngle;
                        if (setBack != null)
                            setBack();
                        _isTargetPointInput = false;
                    };
                    // Mirror of the length handler with the roles swapped: the entered value is Y
                    // and X comes from GetTxtLength, with the same origin and quadrant rules and
                    // the same teardown.
                    EnterAngle = v =>
                    {
                        if (GetTxtLength != null) 
                        {
                            if (_stp.IsEmpty)
                            {
                                var tx = GetTxtLength();
                                var ty = (float)v;
                                if (_ViewZwBoxOrgPoint)
                                    AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(tx - _ToOrg.X, ty- _ToOrg.Y)));
                                else
                                    AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(tx, ty)));
                            }
                            else
                            {
                                var tmp = NotZoomPoint(_stp);
                                var tx = GetTxtLength();
                                var ty = (float)v;
                                if (_mouseP.X - _stp.X < 0)
                                {
                                    tx = -tx;
                                }
                                if (_mouseP.Y - _stp.Y < 0)
                                {
                                    ty = -ty;
                                }
                                AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(tmp.X + tx, tmp.Y + ty)));
                            }
                        }
                        Paint -= InputTargetPoint_Paint;
                        if (TxtLength != null) TxtLength("", PointF.Empty);
                        if (TxtAngle != null) TxtAngle("", PointF.Empty);
                        EnterLength = TEnterLength;
                        EnterAngle = TEnterAngle;
                        if (setBack != null) setBack();
                        _isTargetPointInput = false;
                    };
                    // Setup: the flag is raised, both boxes are cleared, and the paint handler is
                    // removed before it is added so that repeated calls never attach it twice.
                    _isTargetPointInput = true;
                    if (TxtLength != null) TxtLength("", PointF.Empty);
                    if (TxtAngle != null) TxtAngle("", PointF.Empty);
                    Paint -= InputTargetPoint_Paint;
                    Paint += InputTargetPoint_Paint;
                    Invalidate();
                    break;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // Deleting is only allowed under the Control tool.
            if (_tool != DesignTool.Control) return;
            // One timestamp is shared by all deletions in this call, so a single Undo restores the
            // whole deleted selection.
            double doubleNow = DateTime.Now.ToOADate();

            for (int i = 0; i < _pickedList.Count; i++)
            {
                // Selected ids that no longer exist in _partsList are skipped without an undo
                // record.
                if (_partsList.ContainsKey(_pickedList[i]))
                {
                    // A snapshot made with NewParts is stored, and Undo adds it back under the
                    // part's id.
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_pickedList[i]].NewParts(), doubleNow));
                    _redo.Clear();
                    _partsList.Remove(_pickedList[i]);
                    if (DeleteLine != null)DeleteLine(_pickedList[i]);
                }
            }
            _pickedList.Clear();
            _foldLine.Id = "";
            // The loop runs backwards so that RemoveAt does not shift signs that have not been
            // checked yet.
            for (int i = _signList.Count - 1; i > -1; i--)
            {
                if (_signList[i].IsPacked)
                    _signList.RemoveAt(i);
            }
            SetEnableLA();
            Invalidate();
        }
        /// <summary>
        /// 刪除線
        /// </summary>
        public void DeleteOneLine(int idx)
        {
            // Unlike Delete, this works under any tool and uses its own timestamp, so the removal
            // is undone by itself.
            double doubleNow = DateTime.Now.ToOADate();
            if (_partsList.ContainsKey(idx))
            {
                _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[idx].NewParts(), doubleNow));
                _redo.Clear();
                _partsList.Remove(idx);
                if (DeleteLine != null) DeleteLine(idx);
            }
            // The id is also dropped from the selection, so later lookups of picked ids do not hit
            // a removed part.
            if (_pickedList.Contains(idx)) _pickedList.Remove(idx);
            SetEnableLA();
            Invalidate();
        }
        /// <summary>
        /// 复制
        /// </summary>
        public void Copy()
        {
            // Administrators may copy under any tool; other users only under Control.
            if (!(MultiLanguage.Setting.IsAdmin || _tool == DesignTool.Control)) return;
            _copyList = new List<Parts>();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                // Every picked id is looked up directly, so each one must exist in _partsList.
                Parts tmp = _partsList[_pickedList[i]];
                _copyList.Add(tmp);
            }
            // Setting _pasteTimes to 1 allows exactly one paste per copy, because Paste returns
            // when the count is above 1 and raises it after pasting.
            _pasteTimes = 1;
        }
        /// <summary>
        /// 粘贴
        /// </summary>
        public void Paste()
        {
            if (!(MultiLanguage.Setting.IsAdmin || _tool == DesignTool.Control)) return;
            if (_pasteTimes > 1 || _copyList.Count < 1) return;
            _showCatch.Clear();
            _pickedList.Clear();
            SetEnableLA();

            float x = 0f;
            float y = 0f;
            double doubleNow = DateTime.Now.ToOADate();

            if (_copyList.Count > 0)
            {
                // The mouse position is turned into design coordinates as (mouse − center)/zoom −
                // middle + center, and the first copied part's start point is subtracted, so that
                // start point lands under the cursor. Example: zoom 2, center (100,100), middle
                // (0,0), mouse (140,120) gives (120,110); with a first start point of (20,10) the
                // shift is (100,100).
                x = (_mouseP.X - _centerP.X) / _zoom - _middleP.X + _centerP.X - _copyList[0].Stp.X;
                y = (_mouseP.Y - _centerP.Y) / _zoom - _middleP.Y + _centerP.Y - _copyList[0].Stp.Y;
            }
            for (int i = 0; i < _copyList.Count; i++)
            {
                Parts ps = _copyList[i];
                // Each pasted part gets a new id from the shared counter before it is moved and
                // stored.
                ps.ID = _name++;
                ps = Parts.MovePoint(ps, x, y);
                _partsList.Add(ps.ID, ps);
                _pickedList.Add(ps.ID);

                // Paste records share one timestamp, so Undo removes the whole pasted group at
                // once.
                _undo.Add(new OpsCAD(EOperationCAD.Paste, ps.NewParts(), doubleNow));
                _redo.Clear();
            }
            _pasteTimes++;

            // With the Ctrl flag set, the start, control and end points are put at the cursor and
            // the move state is turned on.
            if (_CtrlButton)
            {
                _edp.X = _stp.X = _ctp.X = _mouseP.X;
                _edp.Y = _stp.Y = _ctp.Y = _mouseP.Y;
                _isMove = true;
            }
            Invalidate();
        }
        /// <summary>
        /// 倒退
        /// </summary>
        public void Undo()
        {
            // Undo only runs when the tool's flags are contained in
            // Control|Modify|Mirror|ClearLine|Rect, and only when there is something to undo.
            if (!(DesignTool.Control | DesignTool.Modify | DesignTool.Mirror | DesignTool.ClearLine | DesignTool.Rect).HasFlag(_tool)) return;
            if (_undo.Count < 1) return;
            // Pending cutting is confirmed and the cut and arc modes are left first, so no
            // half-finished operation refers to parts that are about to change.
            ConfirmCutting();
            if (_CutButton)
                CutEvent();
            if (_MakeArcButton)
                OnEscPart();
            _showCatch.Clear();
            _pickedList.Clear();
            _coverList.Clear();
            // One batch is popped: records are taken from the end while they share the last
            // record's Sign. Example: signs [a, b, b] reverse both b records and leave a. Removing
            // index i and then decrementing i keeps every index valid.
            int i = _undo.Count - 1;
            double d = _undo[i].Sign;
            while (i >= 0)
            {
                if (_undo[i].Sign != d)
                {
                    break;
                }
                switch (_undo[i].Operation)
                {
                    case EOperationCAD.Move:
                        // A move is reversed by moving the part from endPt back to startPt. The
                        // redo record keeps the same points, so Redo applies the move forward
                        // again.
                        var r = Parts.MovePoint(_partsList[_undo[i].Name], _undo[i].endPt, _undo[i].startPt);
                        _partsList[_undo[i].Name] = r;
                        _redo.Add(new OpsCAD(_undo[i].Name, _undo[i].startPt, _undo[i].endPt, _undo[i].Sign));
                        _undo.RemoveAt(i);
                        break;
                    case EOperationCAD.Paste:
                        _partsList.Remove(_undo[i].Name);
                        _redo.Add(new OpsCAD(EOperationCAD.Paste, _undo[i].Part.NewParts(), _undo[i].Sign));
                        _undo.RemoveAt(i);
                        break;
                    case EOperationCAD.Delete:
                        // A deleted part is restored from its snapshot under its original id.
                        _partsList.Add(_undo[i].Name, _undo[i].Part.NewParts());
                        _redo.Add(new OpsCAD(EOperationCAD.Delete, _undo[i].Part.NewParts(), _undo[i].Sign));
                        _undo.RemoveAt(i);
                        break;
                    case EOperationCAD.Change:
                        // For a change, the current state goes to redo before the stored state is
                        // written back, so Redo can swap them again.
                        _redo.Add(new OpsCAD(EOperationCAD.Change, _partsList[_undo[i].Name].NewParts(), _undo[i].Sign));
                        _partsList[_undo[i].Name] = _undo[i].Part.NewParts();
                        _undo.RemoveAt(i);
                        break;
                }
                // Records reach _redo in reverse order; Redo also pops from the end, so it replays
                // them in the order they were first made.
                i -= 1;
            }
            SetEnableLA();
            Invalidate();
        }
        /// <summary>
        /// 重做
        /// </summary>
        public void Redo()
        {
            // Mirror of Undo: it uses the same tool check and cleanup, pops the batch with the
            // latest Sign from _redo, applies each record forward and pushes it back onto _undo.
            if (!(DesignTool.Control | DesignTool.Modify | DesignTool.Mirror | DesignTool.ClearLine | DesignTool.Rect).HasFlag(_tool)) return;
            if (_redo.Count < 1) return;
            ConfirmCutting();
            if (_CutButton)
                CutEvent();
            if (_MakeArcButton)
                OnEscPart();
            _showCatch.Clear();
            _pickedList.Clear();
            _coverList.Clear();
            int i = _redo.Count - 1;
            double d = _redo[i].Sign;
            while (i >= 0)
            {
                if (_redo[i].Sign != d)
                {
                    break;
                }
                switch (_redo[i].Operation)
                {
                    case EOperationCAD.Move:
                        var r = Parts.MovePoint(_partsList[_redo[i].Name], _redo[i].startPt, _redo[i].endPt);
                        _partsList[_redo[i].Name] = r;
                        _undo.Add(new OpsCAD(_redo[i].Name, _redo[i].startPt, _redo[i].endPt, _redo[i].Sign));
                        _redo.RemoveAt(i);
                        break;
                    case EOperationCAD.Paste:
                        _partsList.Add(_redo[i].Name, _redo[i].Part.NewParts());
                        _undo.Add(new OpsCAD(EOperationCAD.Paste, _redo[i].Part.NewParts(), _redo[i].Sign));
                        _redo.RemoveAt(i);
                        break;
                    case EOperationCAD.Delete:
                        _partsList.Remove(_redo[i].Name);
                        _undo.Add(new OpsCAD(EOperationCAD.Delete, _redo[i].Part.NewParts(), _redo[i].Sign));
                        _redo.RemoveAt(i);
                        break;
                    case EOperationCAD.Change:
                        _undo.Add(new OpsCAD(EOperationCAD.Change, _partsList[_redo[i].Name].NewParts(), _redo[i].Sign));
                        _partsList[_redo[i].Name] = _redo[i].Part.NewParts();
                        _redo.RemoveAt(i);
                        break;
                }
                i -= 1;
            }
            SetEnableLA();
            Invalidate();
        }
        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            // Select-all is ignored while a move is in progress or when the Ctrl flag is not set;
            // ids already picked are not added again.
            if (_isMove) return;
            if (!_CtrlButton) return;
            foreach (var item in _partsList)
            {
                if (_pickedList.Contains(item.Key)) continue;
                _pickedList.Add(item.Key);
            }
            SetEnableLA();
            Invalidate();
        }
        /// <summary>
        /// 选择部分
        /// </summary>
        /// <param name="pick"></param>
        public void SelectSome(List<int> pick)
        {
            // The caller's list becomes the selection itself. SetEnableLA and Invalidate are not
            // called here, so listeners and the selection box are not updated by this method.
            _pickedList = pick;
        }
        /// <summary>
        /// 增加线串
        /// </summary>
        /// <param name="ps"></param>
        public int AddParts(Parts ps, double dt = 0)
        {
            // The counter is read and then increased, so each part gets a new id.
            int tmp = _name++;
            ps.ID = tmp;
            _partsList.Add(tmp, ps);
            // The addition is recorded as Paste so that Undo removes the part. With the default dt
            // of 0, consecutive additions share Sign 0 and are undone together.
            _undo.Add(new OpsCAD(EOperationCAD.Paste, ps.NewParts(), dt));
            _redo.Clear();
            return tmp;
        }
        /// <summary>
        /// 增加Sign
        /// </summary>
        /// <param name="ss"></param>
        public void AddSigns(Signs ss)
        {
            // Signs take their names from the same counter as part ids and get no undo record.
            int tmp = _name++;
            ss.Name = tmp;
            _signList.Add(ss);
        }
        /// <summary>
        /// 增加线串并且选择
        /// </summary>
        /// <param name="ps"></param>
        public int AddAndSelected(Parts ps, double dt = 0)
        {
            int tmp = AddParts(ps, dt);
            _pickedList.Add(tmp);
            return tmp;
        }
        /// <summary>
        /// 清空刀模描绘内容
        /// </summary>
        public void CLearAll()
        {
            // The in-progress part is cancelled first, then all content and history are cleared.
            // _name is not reset, so new ids keep rising.
            OnEscPart();
            _targetPoints.Clear();
            _coverList.Clear();
            _pickedList.Clear();
            _partsList.Clear();
            _undo.Clear();
            _redo.Clear();
            _signList.Clear();
            TransListR.Clear();
            // The two assistant-line points at the origin, with ids -999 and -998, are added back.
            // They are the points that the limit in AddTargetPoint never removes.
            _targetPoints.Add(new TargetPoint(-999, 1, new PointF(0f, 0f), PointPosKind.StartPoint, Kind.AssistantLine));
            _targetPoints.Add(new TargetPoint(-998, 2, new PointF(0f, 0f), PointPosKind.StartPoint, Kind.AssistantLine));
        }
        /// <summary>
        /// 现在存在部分数量
        /// </summary>
        public int PatrsCount()
        {
            return _partsList.Count;
        }
        /// <summary>
        /// 获取描绘内容
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Parts> OutParts()
        {
            // A new dictionary is returned, so callers that add or remove entries do not change
            // _partsList.
            return new Dictionary<int, Parts>(_partsList);
        }
        /// <summary>
        /// 获取描绘内容
        /// </summary>
        /// <returns></returns>
        public List<Signs> OutSigns()
        {
            // Each sign is returned as a NewSigns result rather than the stored entry.
            var list = new List<Signs>();
            for (int i = 0; i < _signList.Count; i++)
                list.Add(_signList[i].NewSigns());
            return list;
        }
        /// <summary>
        /// 设置线属性
        /// </summary>
        /// <param name="la"></param>
        public void SetLineAttribute(LineAttribute la)
        {
            // Attributes are only set under the Control tool and when something is selected.
            if (_tool != DesignTool.Control || _pickedList.Count < 1) return;
            double doubleNow = DateTime.Now.ToOADate();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                if (!_partsList.ContainsKey(_pickedList[i])) continue;
                // Arrow attributes are only applied to AuxiliaryLine parts. Other parts are
                // skipped and get no undo record.
                if ((la == LineAttribute.ArrowStart || la == LineAttribute.ArrowEnd) && _partsList[_pickedList[i]].PartsKind != Kind.AuxiliaryLine) continue;
                // The state before the change is recorded, and all changes in this call share one
                // timestamp, so one Undo reverts them together.
                _undo.Add(new OpsCAD(EOperationCAD.Change, _partsList[_pickedList[i]].NewParts(), doubleNow));
                _redo.Clear();
                // The part is read, its attribute is changed, and the result is written back to
                // the dictionary entry.
                Parts tmp = _partsList[_pickedList[i]];
                tmp.Attribute = la;
                _partsList[_pickedList[i]] = tmp;
            }
            Invalidate();
        }

        /// <summary>
        /// 编辑或者监视更改
        /// </summary>
        void SetEnableLA()
        {
            // Listeners are told whether attribute editing applies: only under Control with at
            // least one picked part.
            if (EnableLA != null)
                EnableLA(_tool == DesignTool.Control && _pickedList.Count > 0);
            // The mouse-up action is replaced on every call. If a one-shot _ViewPointExp is
            // waiting, it runs and is cleared; otherwise the selection report is produced.
            MouseUpRun = () =>
            {
                if (_ViewPointExp != null)
                {
                    _ViewPointExp();
                    _ViewPointExp = null;
                }
                else
                    HaiViewLine();
            };

            // FaceClear is raised whenever no parts remain.
            if (_partsList.Count == 0 && FaceClear != null)
                FaceClear();
            MathPickedSize();
        }

        void HaiViewLine()
        {
            // Nothing is reported unless OutputPartSelectList has a handler.
            if (OutputPartSelectList != null)
            {
                OutputPartSelectList(_pickedList, TransListR);
                if (_pickedList.Count == 1)
                {
                    ShowPartContent(_pickedList[0]);
                }
                else
                {
                    // For zero or several picked parts, a text is built with the picked ids, their
                    // mapped ids from TransListR (-1 when unmapped), and sections of expressions.
                    var aa = new StringBuilder();
                    var zwIDs = new StringBuilder();
                    var lf = new StringBuilder();
                    var cf = new StringBuilder();
                    var ef = new StringBuilder();
                    for (int i = 0; i < _pickedList.Count; i++)
                    {
                        aa.AppendFormat("{0},", _pickedList[i]);
                        int zwId = TransListR.ContainsKey(_pickedList[i]) ? TransListR[_pickedList[i]] : -1;
                        zwIDs.AppendFormat("{0},", zwId);
                        // Unmapped parts appear in the id lists but are left out of every
                        // expression section.
                        if (zwId == -1) continue;
                        switch (_partsList[_pickedList[i]].PartsKind)
                        {
                            case Kind.AuxiliaryLine:
                            case Kind.DashedLine:
                                var llStrs = GetZwLineExp(zwId, -1);
                                lf.Append("[\r\n");
                                // The line expressions come as a flat array read in pairs, so an
                                // odd last element is dropped. Example: ["a","b","c"] gives one
                                // row "a, b," and "c" is left out.
                                for (int z = 1; z < llStrs.Length; z += 2)
                                {
                                    lf.AppendFormat("{0}, {1},\r\n", llStrs[z - 1], llStrs[z]);
                                }
                                lf.Append("],\r\n");
                                break;
                            case Kind.TCircle:
                                var ccStr = GetZwExp(zwId, -1, -1);
                                if(!string.IsNullOrWhiteSpace(ccStr))
                                    cf.AppendFormat("[\r\n{0}],\r\n", ccStr);
                                break;
                            case Kind.Slot:
                                var eeStr = GetZwExp(zwId, -1, -1);
                                if (!string.IsNullOrWhiteSpace(eeStr))
                                    ef.AppendFormat("[\r\n{0}],\r\n", eeStr);
                                break;
                            default:
                                break;
                        }
                    }
                    // A section is only written when it has content. TCircle parts are listed
                    // under "circle" and Slot parts under "ellipse".
                    var llts = lf.Length > 0 ? "line\r\n==========\r\n[\r\n" + lf.ToString() + "]\r\n==========\r\n\r\n" : "";
                    var ccts = cf.Length > 0 ? "circle\r\n==========\r\n[\r\n" + cf.ToString() + "]\r\n==========\r\n\r\n" : "";
                    var eets = ef.Length > 0 ? "ellipse\r\n==========\r\n[\r\n" + ef.ToString() + "]\r\n==========\r\n\r\n" : "";
                    OutputPartContent(aa.ToString() + "\r\n\r\n\r\nzwIDs:\r\n" + zwIDs.ToString() + "\r\n\r\n" + llts + ccts + eets );
                }
            }
        }
        #region picked Point
        /// <summary>
        /// 获取位置周边
        /// </summary>
        void MathPickedSize()
        {
            // With one part or none selected, no box is produced.
            if (_pickedList.Count <= 1)
            {
                _pickedSize = new PointF[] { };
            }
            else
            {
                // The first picked part sets the bounds, and each later part can only widen them.
                // Every picked id must exist in _partsList.
                float mix = 0f, miy = 0f, max = 0f, may = 0f;
                bool isFirst = true;
                for (int i = 0; i < _pickedList.Count; i++)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        mix = _partsList[_pickedList[i]].MinPoint.X;
                        miy = _partsList[_pickedList[i]].MinPoint.Y;
                        max = _partsList[_pickedList[i]].MaxPoint.X;
                        may = _partsList[_pickedList[i]].MaxPoint.Y;
                    }
                    else
                    {
                        mix = _partsList[_pickedList[i]].MinPoint.X < mix ? _partsList[_pickedList[i]].MinPoint.X : mix;
                        miy = _partsList[_pickedList[i]].MinPoint.Y < miy ? _partsList[_pickedList[i]].MinPoint.Y : miy;
                        max = _partsList[_pickedList[i]].MaxPoint.X > max ? _partsList[_pickedList[i]].MaxPoint.X : max;
                        may = _partsList[_pickedList[i]].MaxPoint.Y > may ? _partsList[_pickedList[i]].MaxPoint.Y : may;
                    }
                }
                // Corners are stored in the order (minX,minY), (maxX,minY), (minX,maxY),
                // (maxX,maxY). Example: boxes (0,0)-(10,5) and (4,-2)-(8,12) give (0,-2), (10,-2),
                // (0,12), (10,12).
                _pickedSize = new PointF[] { new PointF(mix, miy), new PointF(max, miy), new PointF(mix, may), new PointF(max, may) };
            }
        }
        #endregion

        public bool HadDash()
        {
            // Any part whose attribute is neither Score nor Normal counts, so the method returns
            // true as soon as one such part exists.
            var dash = _partsList.Where(t => t.Value.Attribute != LineAttribute.Score && t.Value.Attribute != LineAttribute.Normal);
            return dash.Count() > 0;
        }
    }

}
