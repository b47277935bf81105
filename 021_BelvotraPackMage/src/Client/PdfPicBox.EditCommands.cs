/*
 * Draws paint-time feedback for the design canvas and carries out its editing commands. The
 * feedback covers the highlight and catch handles of the first picked part, dashed rubber-band
 * previews while a part's point is being dragged, and the X/Y readouts of numeric target-point
 * entry. Delete, Copy, Paste and Undo all work on shared state: the _partsList dictionary keyed by
 * part ID, the _pickedList selection, and the _undo/_redo lists of OpsCAD records. Records made by
 * one command share a Sign timestamp, so Undo reverses them as a group. OnEsc and OnEscPart clear
 * transient state and call ResetEvent, which rehooks the input handlers for the active toolbar
 * button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Design;

namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {
        /// <summary>
        /// 可撤销操作的工具集合.
        /// </summary>
        private const DesignTool UndoableTools = (DesignTool)29965554;

        /// <summary>
        /// 绘制.
        /// </summary>
        private void Modify_Paint(object sender, PaintEventArgs e)
        {  
            //线类工具选中颜色
            int i = 0;

            // Only the first picked ID is highlighted, because i stays 0; an ID no longer in
            // _partsList draws nothing.
            if (_pickedList.Count > 0)
            {
                if (_partsList.ContainsKey(_pickedList[i]))
                {
                    switch (_partsList[_pickedList[i]].PartsKind)
                    {
                        case Kind.Line:   //绘制直线
                            // Every point in these handlers is mapped through ZoomPoint, so the
                            // highlight lines up with the current zoom and pan.
                            DrawParts.DrawLine(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                            
        
                            // When _isLine is set, small squares mark the part's grabbable end
                            // points.
                            if (_isLine)
                            {

                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Stp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Edp), ColorCatchPt);
                            }
                            break;
                        case Kind.Arc:    //绘制圆弧
                            // The arc helper also gets the combined scale _zoom*PZoom, so the
                            // arc's radius is scaled along with its points.
                            DrawParts.DrawArc(e.Graphics, _partsList[_pickedList[i]], ColorSelect, _zoom*PZoom, pt => ZoomPoint(pt));
                            if (_isLine)
                            {
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Stp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Edp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Ctp), ColorCatchPt);
                            }
                            break;
                        case Kind.PolyLine:  //绘制多段线
                            DrawParts.DrawPolyline(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                            if (_isLine)
                            {
                                // A polyline gets a catch square on every vertex, not just its two
                                // ends.
                                foreach (PointF zoomPoint in _partsList[_pickedList[i]].Points)
                                    DrawUI.UIPointSquare(e.Graphics, ZoomPoint(zoomPoint), ColorCatchPt);
                            }
                            break;
                        case Kind.BezierCurverNoCtrl:   //绘制贝塞尔曲线
                            DrawParts.DrawBezier(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                            if (_isLine)
                            {

                                // The dashed lines join each end point to its control point: Stp
                                // to C1 and Edp to C2.
                                var pen = new Pen(ColorCatchPt) { DashStyle = DashStyle.Dash };
                                e.Graphics.DrawLine(pen, ZoomPoint(_partsList[_pickedList[i]].Stp), ZoomPoint(_partsList[_pickedList[i]].C1));
                                e.Graphics.DrawLine(pen, ZoomPoint(_partsList[_pickedList[i]].Edp), ZoomPoint(_partsList[_pickedList[i]].C2));
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Stp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Edp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].C1), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].C2), ColorCatchPt);
                            }
                            break;
                    }
                }
            }
            //绘图
            if (!_isCreate) return;
            // The rubber-band pen is dashed in ColorProcess, with a near-zero width so it draws as
            // a thin line.
            Pen pen2 = new Pen(ColorProcess, 0.01f);
            pen2.DashStyle = DashStyle.Dash;
            // _tgp describes the grabbed point: the part kind, which point of it (PosKind), the
            // part's key (LineName) and, for polylines, a vertex index (Name).
            switch (_tgp.LineKind)
            {
                case Kind.Line://=================线
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.Edp:
                            // The dashed segment runs between the live _edp and the stored Edp of
                            // the part being edited.
                            e.Graphics.DrawLine(pen2, ZoomPoint(_edp), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            break;
                        case PointPosKind.Stp:
                            e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_edp));
                            break;

                    }
                    break;
                case Kind.Arc://======================================================弧形
                    // The arc preview is built from the live start, end and centre points; the
                    // radius _arcR is scaled to screen size by _zoom*PZoom.
                    DrawUI.DrawArc(e.Graphics, pen2, ZoomPoint(_stp), ZoomPoint(_edp), ZoomPoint(_ctp), _arcR * _zoom*PZoom, true);
                    break;
                case Kind.PolyLine://=============折线
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.Edp:
                            e.Graphics.DrawLine(pen2, ZoomPoint(_edp), ZoomPoint(_stp));
                            break;
                        case PointPosKind.Stp:
                            e.Graphics.DrawLine(pen2, ZoomPoint(_stp), ZoomPoint(_edp));
                            break;
                        case PointPosKind.PolyMid:
                            // For a middle vertex, the two segments to its neighbours at Name-1
                            // and Name+1 are redrawn. For example, with Name = 2 they go to
                            // Points[1] and Points[3], so the vertex needs a neighbour on each
                            // side.
                            e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].Points[_tgp.Name - 1]), ZoomPoint(_edp));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_edp), ZoomPoint(_partsList[_tgp.LineName].Points[_tgp.Name + 1]));
                            break;
                    }
                    break;
                case Kind.BezierCurverNoCtrl://==============橡皮筋
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.Edp:
                            // Preview of the curve with its start moved to _stp and first control
                            // point _tstp; C2 and Edp keep their stored values.
                            e.Graphics.DrawBezier(pen2, ZoomPoint(_stp), ZoomPoint(_tstp),
                                                  ZoomPoint(_partsList[_tgp.LineName].C2),
                                                  ZoomPoint(_partsList[_tgp.LineName].Edp));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_stp), ZoomPoint(_tstp));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].C2),
                                                ZoomPoint(_partsList[_tgp.LineName].Edp));
                            // When _isCtrl is set and a second part is picked at index 1, the
                            // curve joined to this start is previewed as well.
                            if (_isCtrl && _pickedList.Count > 1 && _partsList.ContainsKey(_pickedList[1]))
                            {
                                //求附加控制点C1
                                PointF stp = new PointF((_partsList[_pickedList[1]].C2.X + _stp.X) - _partsList[_tgp.LineName].Stp.X,
                                                        (_partsList[_pickedList[1]].C2.Y + _stp.Y) - _partsList[_tgp.LineName].Stp.Y);
                                // stp is the neighbour's C2 shifted by the same offset the start
                                // point moved, (_stp - part.Stp). For example, with neighbour C2
                                // (10,10), old Stp (5,5) and _stp (8,6), stp is (13,11), so the
                                // shared handle moves rigidly with the joint.
                                e.Graphics.DrawBezier(pen2, ZoomPoint(_partsList[_pickedList[1]].Stp),
                                                      ZoomPoint(_partsList[_pickedList[1]].C1),
                                                      ZoomPoint(stp), ZoomPoint(_stp));

                                e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_pickedList[1]].Stp), ZoomPoint(_partsList[_pickedList[1]].C1));
                                e.Graphics.DrawLine(pen2, ZoomPoint(stp), ZoomPoint(_stp));
                            }
                            break;
                        case PointPosKind.Stp2:
                            e.Graphics.DrawBezier(pen2, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_tstp),
                                                  ZoomPoint(_partsList[_tgp.LineName].C2),
                                                  ZoomPoint(_partsList[_tgp.LineName].Edp));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_tstp));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].C2),
                                                ZoomPoint(_partsList[_tgp.LineName].Edp));
                            if (_isCtrl && _pickedList.Count > 1 && _partsList.ContainsKey(_pickedList[1]))
                            {
                                // The neighbour's C2 in the preview is replaced by a point
                                // UiMath.RotationPoint derives from this part's Stp, its stored
                                // C1, the dragged _tstp and the neighbour's own C2.
                                var pt = UiMath.RotationPoint(_partsList[_tgp.LineName].Stp,
                                                              _partsList[_tgp.LineName].C1, _tstp,
                                                              _partsList[_pickedList[1]].C2);
                                e.Graphics.DrawBezier(pen2,
                                                      ZoomPoint(_partsList[_pickedList[1]].Stp),
                                                      ZoomPoint(_partsList[_pickedList[1]].C1),
                                                      ZoomPoint(pt),
                                                      ZoomPoint(_partsList[_tgp.LineName].Stp));
                                e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_pickedList[1]].Stp),
                                                    ZoomPoint(_partsList[_pickedList[1]].C1));
                                e.Graphics.DrawLine(pen2, ZoomPoint(pt), ZoomPoint(_partsList[_tgp.LineName].Stp));
                            }
                            break;
                        case PointPosKind.Edp2:
                            // Edp2 drags the second control point: _tedp stands in for C2 while
                            // Stp, C1 and Edp stay fixed.
                            e.Graphics.DrawBezier(pen2, ZoomPoint(_partsList[_tgp.LineName].Stp),
                                                  ZoomPoint(_partsList[_tgp.LineName].C1),
                                                  ZoomPoint(_tedp), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].Stp),
                                                ZoomPoint(_partsList[_tgp.LineName].C1));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_tedp), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            // The following curve comes from index 2 of _pickedList, so this
                            // preview needs at least three picked IDs.
                            if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                            {
                                var pt = UiMath.RotationPoint(_partsList[_tgp.LineName].Edp,
                                                              _partsList[_tgp.LineName].C2, _tedp,
                                                              _partsList[_pickedList[2]].C1);
                                // The following curve's first control point is replaced by pt,
                                // which RotationPoint derives from this part's Edp and old C2, the
                                // dragged _tedp, and that curve's C1.
                                e.Graphics.DrawBezier(pen2, ZoomPoint(_partsList[_tgp.LineName].Edp), ZoomPoint(pt),
                                                      ZoomPoint(_partsList[_pickedList[2]].C2),
                                                      ZoomPoint(_partsList[_pickedList[2]].Edp));
                                e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].Edp), ZoomPoint(pt));
                                e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_pickedList[2]].C2),
                                                    ZoomPoint(_partsList[_pickedList[2]].Edp));
                            }
                            break;
                        case PointPosKind.Stp:
                            // Stp case: the curve keeps its stored start and C1, while _tedp and
                            // _edp stand in for its second control point and end point.
                            e.Graphics.DrawBezier(pen2, ZoomPoint(_partsList[_tgp.LineName].Stp),
                                                  ZoomPoint(_partsList[_tgp.LineName].C1), ZoomPoint(_tedp), ZoomPoint(_edp));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_tgp.LineName].Stp),
                                                ZoomPoint(_partsList[_tgp.LineName].C1));
                            e.Graphics.DrawLine(pen2, ZoomPoint(_tedp), ZoomPoint(_edp));
                            if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                            {
                                //求附加控制点C2
                                PointF ctp = new PointF((_partsList[_pickedList[2]].C1.X + _edp.X) - _partsList[_tgp.LineName].Edp.X,
                                                        (_partsList[_pickedList[2]].C1.Y + _edp.Y) - _partsList[_tgp.LineName].Edp.Y);
                                // ctp is the next curve's C1 moved by the end point's offset,
                                // (_edp - part.Edp). For example, with C1 (20,0), old Edp (10,0)
                                // and _edp (12,3), ctp is (22,3).
                                e.Graphics.DrawBezier(pen2, ZoomPoint(_edp), ZoomPoint(ctp),
                                                      ZoomPoint(_partsList[_pickedList[2]].C2),
                                                      ZoomPoint(_partsList[_pickedList[2]].Edp));
                                e.Graphics.DrawLine(pen2, ZoomPoint(_edp), ZoomPoint(ctp));
                                e.Graphics.DrawLine(pen2, ZoomPoint(_partsList[_pickedList[2]].C2),
                                                    ZoomPoint(_partsList[_pickedList[2]].Edp));
                            }
                            break;
                    }
                    break;
            }

        }

        /// <summary>
        /// 输入目标点的绘制.
        /// </summary>
        private void InputTargetPoint_Paint(object sender, PaintEventArgs e)
        {
            // Draws only while numeric target-point entry is active; InputTargetPoint sets the
            // flag and the Enter handlers clear it.
            if (!_isTargetPointInput) return;
            
            
            // With no start point yet, distances are measured from the screen position of the
            // origin, ZoomPoint(0, 0).
            if (_stp.IsEmpty)
            {
                PointF c = ZoomPoint(0, 0);

                // Dividing the pixel distance by _zoom*PZoom turns it into drawing units; at a
                // scale of 2, a mouse 100 px from the origin reads 50. Abs keeps only the size;
                // EnterLength and EnterAngle add the sign later from the mouse side.
                float x = System.Math.Abs(_mouseP.X - c.X) / (_zoom * PZoom);
                float y = System.Math.Abs(_mouseP.Y - c.Y) / (_zoom * PZoom);
                TestClass.DrawString(e.Graphics, "      X:",
                                     new PointF(_mouseP.X, _mouseP.Y - 20), ColorString);
                // TxtLength receives the formatted value and a screen spot 80 px right of and 13
                // px above the mouse.
                if (TxtLength != null) TxtLength(StaticUnits.FormatUnit(x, false), new PointF(_mouseP.X + 80, _mouseP.Y - 13));

                TestClass.DrawString(e.Graphics, "      Y:",
                    _mouseP, ColorString);
                 if (TxtAngle != null) TxtAngleL(StaticUnits.FormatUnit(y, false), new PointF(_mouseP.X + 80, _mouseP.Y + 7));
            }
            else
            {
                // Once a start point exists, the readout shows the mouse's distance from _stp
                // rather than from the origin.
                float x = System.Math.Abs(_mouseP.X - _stp.X) / (_zoom*PZoom);
                float y = System.Math.Abs(_mouseP.Y - _stp.Y) / (_zoom*PZoom);
                TestClass.DrawString(e.Graphics, "  --> X:",
                                     new PointF(_mouseP.X, _mouseP.Y - 20), ColorString);
                
                if (TxtLength != null) TxtLength(StaticUnits.FormatUnit(x, false), new PointF(_mouseP.X + 80, _mouseP.Y - 13));

                TestClass.DrawString(e.Graphics, "  --> Y:",
                    _mouseP, ColorString);
                
                if (TxtAngle != null) TxtAngleL(StaticUnits.FormatUnit(y, false), new PointF(_mouseP.X + 80, _mouseP.Y + 7));
            }
        }
        /// <summary>
        /// 关闭鼠标绘图功能
        /// </summary>
        public void ClearTool()
        {
            // Clearing the tool also detaches tool input through SubEvent, the same fallback
            // ResetEvent uses when no button is active.
            _tool = DesignTool.Nothing;
            SubEvent();
            Invalidate();
        }

        /// <summary>
        /// 操作完成后，重置条件
        /// </summary>
        private void OnEscPart()
        {
            // Ends any creation in progress and empties the start, centre and end points, so
            // IsPointMode reports first-point mode again.
            _cutList.Clear();

            _isCreate = false;
            _stp.IsEmpty = true;
            _ctp.IsEmpty = true;
            _edp.IsEmpty = true;
            // The arc radius returns to its starting value of 1.
            _arcR = 1;
            // Blanks the length and angle readouts.
            if (TxtLength != null) TxtLength("", PointF.Empty);
            if (TxtAngle != null) TxtAngle("", PointF.Empty);

            // Both selection lists are emptied, so Modify_Paint has nothing to highlight.
            _tPickedList.Clear();
            _pickedList.Clear();
            // Each packed sign is copied out, changed and stored back by index, which keeps the
            // change whether Signs is a struct or a class.
            for (int j = 0; j < _signList.Count; j++)
            {
                if (_signList[j].IsPacked)
                {
                    Signs var = _signList[j];
                    var.IsPacked = false;
                    _signList[j] = var;
                }
            }
            // ResetEvent rehooks the input handlers for the current button before the redraw.
            ResetEvent();

            Invalidate();

        }
        /// <summary>
        /// esc键，重置事件
        /// </summary>
        public void OnEsc()
        {
            // OnEsc also drops collected target points; calling OnEscPart alone keeps them.
            _targetPoints.Clear();
            OnEscPart();
            
        }
        /// <summary>
        /// 重置所以事件.
        /// </summary>
        public void ResetEvent()
        {
            // The first active button in this order wins: Ctrl, Line, Arc, SignTxt, Modify; with
            // none active, SubEvent is used.
            if (_CtrlButton)
                CtrlEvent();
            else if (_LineButton)
                LineEvent();
            else if (_ArcButton)
                ArcEvent();
            else if (_SignTxtButton)
                SignTxtEvent();
            else if (_ModifyButton)
                ModifyEvent();
            else
                SubEvent();
            // _isGoEventEsc is cleared every time, whichever branch ran.
            _isGoEventEsc = false;
        }

        /// <summary>
        /// 标识点击为第一点.
        /// </summary>
        public bool IsPointMode()
        {
            // True while no start point is set, meaning the next click gives the first point.
            return _stp.IsEmpty;
        }

        /// <summary>
        /// Runs through StaticMethods.InvokeRun with the PackMageDesign singleton. It ignores a
        /// point equal to one already held and keeps at most _targetAmount points by dropping the
        /// oldest. For example, with _targetAmount 3 and three points held, adding a fourth removes
        /// the first.
        /// </summary>
        private void AddTargetPoint(TargetPoint tp)
        {
            StaticMethods.InvokeRun(() =>
            {
                for (var index = 0; index < _targetPoints.Count; index++)
                {
                    // This return leaves only the lambda, so a duplicate changes nothing and
                    // causes no redraw.
                    if (_targetPoints[index].Equals(tp))
                        return;
                }
                // Any exception from adding, trimming or redrawing is swallowed, leaving the list
                // as far as it got.
                try
                {

                    _targetPoints.Add(tp);

                    if (_targetPoints.Count > _targetAmount)
                    {
                        _targetPoints.RemoveAt(0);
                    }
                    Invalidate();
                }
                catch
                {
                    // ignored
                }
            }, PackMageDesign.Singleton);
        }

        /// <summary>
        /// 目标点输入法.
        /// </summary>
        public void InputTargetPoint(Action setBack)
        {
            // Only these tools start numeric entry; for any other tool nothing changes and setBack
            // is not called.
            switch (_tool)
            {
                case DesignTool.Lines: //线
                case DesignTool.Arc: //弧形
                case DesignTool.PolyLines: //多段线
                case DesignTool.BezierCurverNoCtrl: //无控制点的贝塞尔曲线：多段刀线
                case DesignTool.BezierCurver: //贝塞尔曲线：圆弧
                case DesignTool.SignTxt: //防伪码文本标记
                case DesignTool.Ctrl:
                    // The current Enter handlers are saved so that each replacement can restore
                    // them after a single use.
                    TEnterLength = EnterLength;
                    TEnterAngle = EnterAngle;
                    // The typed value is the X component and the angle box supplies Y. Without a
                    // start point the pair is an absolute point. With one, it is an offset from
                    // the start, turned negative on each axis where the mouse lies left of or
                    // above it. For example, start (10,10), v 5, other box 3, mouse up-left gives
                    // (5,7).
                    EnterLength = delegate(float v)
                                      {
                                          // If GetTxtAngle is unset, no point is added, but entry
                                          // still ends below.
                                          if (GetTxtAngle != null)
                                          {
                                              if (_stp.IsEmpty)
                                              {
                                                  var x = v;
                                                  var y = GetTxtAngle();
                                                  AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(x, y)));
                                              }
                                              else
                                              {
                                                  PointF ptf = NotZoomPoint(_stp);

                                                  float x = v;
                                                  float y = GetTxtAngle();
                                                  if (_mouseP.X - _stp.X < 0) x = -x;
                                                  if (_mouseP.Y - _stp.Y < 0) y = -y;
                                                  AddTargetPoint(new TargetPoint(0, new List<int>(),
                                                                                 new PointF(ptf.X + x,
                                                                                            ptf.Y + y)));
                                              }
                                          }
                                          // Entry is one-shot: the paint hook and readouts are
                                          // removed, the saved handlers come back, setBack runs
                                          // and the mode flag is cleared.
                                          Paint -= InputTargetPoint_Paint;

                                          if (TxtLength != null)
                                          {
                                              TxtLength("", PointF.Empty);
                                          }
                                          if (TxtAngle != null)
                                          {
                                              TxtAngle("", PointF.Empty);
                                          }
                                          EnterLength = TEnterLength;
                                          EnterAngle = TEnterAngle;
                                          if (setBack != null) setBack();
                                          _isTargetPointInput = false;
                                      };

                    // Mirror of EnterLength: the typed value is Y and the length box supplies X,
                    // with the same sign rule around the start point.
                    EnterAngle = delegate(double v)
                                     {
                                         if (GetTxtLength != null)
                                         {
                                             if (_stp.IsEmpty)
                                             {
                                                 var x = GetTxtLength();
                                                 var y = (float)v;
                                                 AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(x, y)));
                                             }
                                             else
                                             {
                                                 PointF ptf = NotZoomPoint(_stp);

                                                 float x = GetTxtLength();
                                                 float y = (float)v;
                                                 if (_mouseP.X - _stp.X < 0) x = -x;
                                                 if (_mouseP.Y - _stp.Y < 0) y = -y;
                                                 AddTargetPoint(new TargetPoint(0, new List<int>(), new PointF(ptf.X + x, ptf.Y + y)));
                                             }
                                         }
                                         Paint -= InputTargetPoint_Paint;

                                         if (TxtLength != null)
                                         {
                                             TxtLength("", PointF.Empty);
                                         }
                                         if (TxtAngle != null)
                                         {
                                             TxtAngle("", PointF.Empty);
                                         }
                                         EnterLength = TEnterLength;
                                         EnterAngle = TEnterAngle;
                                         if (setBack != null) setBack();
                                         _isTargetPointInput = false;
                                     };



                    // The flag is set before the paint hook so the first repaint already shows the
                    // readouts.
                    _isTargetPointInput = true;

                    if (TxtLength != null) TxtLength("", PointF.Empty);
                    if (TxtAngle != null) TxtAngle("", PointF.Empty);
                    // Removing the handler before adding it stops a second call from subscribing
                    // it twice; removing a handler that is not subscribed does nothing.
                    Paint -= InputTargetPoint_Paint;
                    Paint += InputTargetPoint_Paint;
                    Invalidate();
                    break;
            }

        }
        /// <summary>
        /// 删除操作.
        /// </summary>
        public void Delete()
        {
            // Works only under the Ctrl tool; other tools ignore the command.
            if (_tool != DesignTool.Ctrl) return;
            // One OLE Automation date is shared by every deletion in this call, so a single Undo
            // restores them all.
            var sign = DateTime.Now.ToOADate();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                if (!_partsList.ContainsKey(_pickedList[i])) continue;
                {
                    // A NewParts snapshot is stored so Undo can re-add the part. Recording a new
                    // action empties the redo list.
                    _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[_pickedList[i]].NewParts(),
                                         sign));
                    _redo.Clear();
                    _partsList.Remove(_pickedList[i]);
                }
            }
            _pickedList.Clear();
            // Walks backwards so RemoveAt does not shift entries not yet checked. Packed signs go,
            // but are not recorded for Undo.
            for (int i = _signList.Count - 1; i > -1; i--)
            {
                if (_signList[i].IsPacked)
                    _signList.RemoveAt(i);
            }
            Invalidate();
        }
        /// <summary>
        /// 复制操作.
        /// </summary>
        public void Copy()
        {
            // Copy keeps the picked parts themselves, not NewParts snapshots, and allows exactly
            // one paste.
            if (_tool != DesignTool.Ctrl) return;
            _copyList = new List<Parts>();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                var ps = _partsList[_pickedList[i]];
                _copyList.Add(ps);
            }
            _pasteTimes = 1;
        }

        /// <summary>
        /// 粘贴操作.
        /// </summary>
        public void Paste()
        {
            if (_tool != DesignTool.Ctrl) return;
            // Pastes once per Copy: _pasteTimes rises to 2 after a paste, and later calls return
            // here.
            if (_pasteTimes > 1 || _copyList.Count < 1) return;
            _showCatch.Clear();
            _pickedList.Clear();
            float x = 0, y = 0;
            double sign = DateTime.Now.ToOADate();
            if (_copyList.Count > 0)
            {
                // The offset places the first copied part's Stp under the mouse. For example,
                // mouse.X 300, centre 200, zoom 2 and middle 0 give 50 + 200 = 250; with Stp.X 100
                // the offset is 150.
                x = (_mouseP.X - _centerP.X) / _zoom - _middleP.X + _centerP.X - _copyList[0].Stp.X;
                y = (_mouseP.Y - _centerP.Y) / _zoom - _middleP.Y + _centerP.Y - _copyList[0].Stp.Y;
            }
            for (int i = 0; i < _copyList.Count; i++)
            {
                var pat = _copyList[i];
                // Each pasted part takes a new ID from the _name counter before being moved,
                // stored and picked.
                pat.ID = _name++;
                pat = Parts.MovePoint(pat, x, y);
                _partsList.Add(pat.ID, pat);
                _pickedList.Add(pat.ID);
                // All pasted parts share one sign, so Undo removes the whole paste together.
                _undo.Add(new OpsCAD(EOperationCAD.New, pat.NewParts(), sign));
                _redo.Clear();
            }
            _pasteTimes++;
            // With the Ctrl button active, the start, end and centre points are set to the mouse
            // and _isMove is raised.
            if (_CtrlButton)
            {
                _edp.Pt = _stp.Pt = _ctp.Pt = _mouseP;
                _isMove = true;
            }
            Invalidate();
        }
        /// <summary>
        /// 撤销操作.
        /// </summary>
        public void Undo()
        {
            // Nothing happens for tools outside UndoableTools or when the undo list is empty.
            if (!UndoableTools.HasFlag(_tool)) return;
            if (_undo.Count < 1)
                return;
            _showCatch.Clear();
            _pickedList.Clear();
            // Starts at the newest record and walks back while the Sign matches, undoing one
            // command's records newest first.
            int i = _undo.Count - 1;
            double sign = _undo[i].Sign;
            while (i >= 0)
            {
                // The first record with a different sign belongs to an earlier command and stops
                // the walk.
                if (_undo[i].Sign != sign) break;
                switch (_undo[i].Operation)
                {
                    case EOperationCAD.Move:
                        // A move is undone by moving the part from endPt back to startPt; the redo
                        // record keeps the points in their original order.
                        var pat = Parts.MovePoint(_partsList[_undo[i].Name], _undo[i].endPt,
                                                  _undo[i].startPt);

                        _partsList[_undo[i].Name] = pat;
                        _redo.Add(new OpsCAD(_undo[i].Name, _undo[i].startPt, _undo[i].endPt, _undo[i].Sign));
                        _undo.RemoveAt(i);
                        break;

                    case EOperationCAD.New:
                        // Undoing a creation removes the part, keeping a copy in redo.
                        _partsList.Remove(_undo[i].Name);
                        _redo.Add(new OpsCAD(EOperationCAD.New, _undo[i].Part.NewParts(), _undo[i].Sign));
                        _undo.RemoveAt(i);
                        break;

                    case EOperationCAD.Delete:
                        // Undoing a delete re-adds a fresh copy of the stored snapshot under its
                        // original key.
                        _partsList.Add(_undo[i].Name, _undo[i].Part.NewParts());
                        _redo.Add(new OpsCAD(EOperationCAD.Delete, _undo[i].Part.NewParts(), _undo[i].Sign));
                        _undo.RemoveAt(i);
                        break;
                    case EOperationCAD.Modify:
                        // The part's current state goes to redo before the stored snapshot
                        // replaces it, so both states are kept.
                        _redo.Add(new OpsCAD(EOperationCAD.Modify, _partsList[_undo[i].Name].NewParts(), _undo[i].Sign));
                        _partsList[_undo[i].Name] = _undo[i].Part.NewParts();
                        _undo.RemoveAt(i);
                        break;
                }
                // RemoveAt(i) removed the last record, so i-- now points at the new last record.
                i--;
            }
            // The part and selection changes are shown by a single repaint.
            Invalidate();
        }
    }
}
