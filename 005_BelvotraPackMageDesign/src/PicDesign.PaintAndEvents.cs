/*
 * Paints the design canvas and switches the active drawing tool by rewiring the control's mouse,
 * key-entry and paint handlers. The Paint handler draws its layers in a fixed order: optional
 * point readouts, the coordinate axes, sign labels, parts that are neither picked nor covered,
 * covered parts, picked parts, the fold line and the view points, mapping model points to the
 * screen through ZoomPoint. Each tool method sets _tool, calls SubEvent to reset the shared
 * capture state and detach the tool handlers listed there, and only then attaches its own handlers
 * and, in most cases, the target-point capture handlers. Removing a delegate that is not attached
 * does nothing, so SubEvent can run whatever tool was active before, and the remove-then-add
 * pattern keeps a handler from being attached twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.FsLib; 

using Belvotra.PackMage.ControlLib;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {

        void PicDesign_Paint(object sender, PaintEventArgs e)
        {
            // An exception anywhere below ends this paint pass without reporting it, and every
            // layer after the failing step is left undrawn for this pass.
            try
            {
                // When _isPW is set, the capture points of the current tool are shown for
                // inspection: each marker sits at the screen point, while its label shows the
                // model point from NotZoomPoint, shifted by _ToOrg when the origin view is on.
                if (_isPW)
                {
                    #region DrawPoint
                    // The label offsets spread the five markers around their points (stp left, edp
                    // right, ctp above, the two target points upper-left and upper-right) so
                    // labels for points that coincide do not overlap.
                    Belvotra.IxveLin.Common.TestClass.DrawPoint(e.Graphics, "stp:" + NotZoomPoint(_stp).ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0), _stp, Brushes.Red, -25, 0);
                    Belvotra.IxveLin.Common.TestClass.DrawPoint(e.Graphics, "edp:" + NotZoomPoint(_edp).ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0), _edp, Brushes.Red, 25, 0);
                    Belvotra.IxveLin.Common.TestClass.DrawPoint(e.Graphics, "ctp:" + NotZoomPoint(_ctp).ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0), _ctp, Brushes.Red, 0, -25);
                    Belvotra.IxveLin.Common.TestClass.DrawPoint(e.Graphics, "tsp:" + NotZoomPoint(_tstp).ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0), _tstp, Brushes.Red, -25, -25);
                    Belvotra.IxveLin.Common.TestClass.DrawPoint(e.Graphics, "tep:" + NotZoomPoint(_tedp).ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0), _tedp, Brushes.Red, 25, -25);
                    // The arc radius, arc size and attract point are written at fixed screen
                    // positions in a column starting at (55,55), so they do not move with zoom or
                    // scroll.
                    TestClass.DrawString(e.Graphics, "arcR:" + _arcR.ToString(), new PointF(55, 55), Brushes.Red);
                    TestClass.DrawString(e.Graphics, _isLargeArc ? "isLargeArc: 大圆弧" : "isLargeArc: 小圆弧", new PointF(55, 85), Brushes.Red);
                    // An empty _attractP is still printed, but with the invalid-value prefix, so
                    // its coordinates should not be read as a real point.
                    TestClass.DrawString(e.Graphics, (_attractP.IsEmpty ? "aP:无效值 " : "aP:有效值 ") + _attractP.ToStringP("", _ViewZwBoxOrgPoint ? _ToOrg.X : 0, _ViewZwBoxOrgPoint ? _ToOrg.Y : 0), new PointF(55, 115), Brushes.Red);
                    // The mouse point is printed with no _ToOrg offset, unlike the other readouts.
                    TestClass.DrawString(e.Graphics, "_mouseP:" + _mouseP.ToStringP("", 0, 0), new PointF(55, 135), Brushes.Red);
                    #endregion
                }

                // HighSpeed compositing favours redraw speed, which matters because the whole
                // canvas is repainted on each invalidation.
                e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
                // A 0.1 width pen with a filled 3x3 arrow cap gives a thin axis line with an arrow
                // head at its end point only.
                Pen pen = new Pen(ColorCoordinate, 0.1f);
                AdjustableArrowCap lineEndCap = new AdjustableArrowCap(3, 3, true);
                pen.CustomEndCap = lineEndCap;
                float x = 0;
                float y = 0;
                // With the origin view on, the axes are drawn at model point (-_ToOrg.X,
                // -_ToOrg.Y); for example, _ToOrg = (50, 20) puts the axis cross at (-50, -20),
                // the point that the shifted labels read as (0, 0).
                if (_ViewZwBoxOrgPoint)
                {
                    x = -_ToOrg.X;
                    y = -_ToOrg.Y;
                }
                // Each axis runs from 12 model units behind the origin to 120 units along it, so
                // both its length and position scale through ZoomPoint with the zoom.
                PointF xP = ZoomPoint(x + 120, y);
                PointF yP = ZoomPoint(x, y + 120);
                e.Graphics.DrawLine(pen, ZoomPoint(x - 12, y), xP);
                e.Graphics.DrawLine(pen, ZoomPoint(x, y - 12), yP);
                TestClass.DrawString(e.Graphics, "X", xP, ColorString);
                TestClass.DrawString(e.Graphics, "Y", yP, ColorString);
                // The ruler is handed the current zoom, the screen position of the axis origin and
                // the mouse point on each paint, so it follows zoom and scroll changes.
                ruler.SetValue(_zoom, ZoomPoint(x, y), _mouseP);
                #region 标签
                // Each entry is read into a local, given the rectangle DrawSign returns, and
                // written back, so the list stores where the label was drawn on this pass.
                Signs sign;
                for (int i = 0; i < _signList.Count; i++)
                {
                    sign = _signList[i];
                    // Packed signs are drawn in the selection colour, except while the SignTxt
                    // tool is active; then they are skipped here and keep the rectangle from their
                    // last draw.
                    if (!_signList[i].IsPacked)
                        sign.RectF = _signList[i].DrawSign(e.Graphics, ColorDrawSign,
                            _zoom, _middleP, _centerP, new Font("Tahoma", SignFontSize), 1);
                    else if (_tool != DesignTool.SignTxt)
                        sign.RectF = _signList[i].DrawSign(e.Graphics, ColorSelect,
                            _zoom, _middleP, _centerP, new Font("Tahoma", SignFontSize), 1);
                    _signList[i] = sign;
                }
                #endregion
                #region 绘制部位
                // Parts are drawn in three layers: first every part that is neither picked nor
                // covered in its own style, then covered parts in ColorCover, then picked parts in
                // ColorSelect, so highlights always paint over normal geometry. Part kinds other
                // than the five handled cases are not drawn.
                foreach (KeyValuePair<int, Parts> p in _partsList)
                {
                    if (!_pickedList.Contains(p.Key) && !_coverList.Contains(p.Key))
                        switch (p.Value.PartsKind)
                        {
                            case (Kind.Line):
                                DrawParts.DrawLine(e.Graphics, p.Value, pt => ZoomPoint(pt));
                                break;
                            case Kind.Arc:
                                DrawParts.DrawArc(e.Graphics, p.Value, _zoom, pt => ZoomPoint(pt));
                                break;
                            case Kind.Plyline:
                                DrawParts.DrawPolyline(e.Graphics, p.Value, pt => ZoomPoint(pt));
                                break;
                            case Kind.CubicBezier:
                                DrawParts.DrawBezier(e.Graphics, p.Value, pt => ZoomPoint(pt));
                                break;
                            case Kind.Circle:
                                DrawParts.DrawEllipse(e.Graphics, p.Value, pt => ZoomPoint(pt));
                                break;
                        }
                }
                for (int a = 0; a < _coverList.Count; a++)
                {
                    // The cover list can hold keys that are no longer in _partsList; those entries
                    // are skipped rather than looked up.
                    if (!_partsList.ContainsKey(_coverList[a])) continue;
                    // A key that is in both the cover and picked lists is drawn in ColorCover here
                    // and then redrawn in ColorSelect below when the picked layer runs.
                    switch (_partsList[_coverList[a]].PartsKind)
                    {
                        case (Kind.Line):
                            DrawParts.DrawLine(e.Graphics, _partsList[_coverList[a]], ColorCover, pt => ZoomPoint(pt));
                            break;
                        case Kind.Arc:
                            DrawParts.DrawArc(e.Graphics, _partsList[_coverList[a]], ColorCover, _zoom, pt => ZoomPoint(pt));
                            break;
                        case Kind.Plyline:
                            DrawParts.DrawPolyline(e.Graphics, _partsList[_coverList[a]], ColorCover, pt => ZoomPoint(pt));
                            break;
                        case Kind.CubicBezier:
                            DrawParts.DrawBezier(e.Graphics, _partsList[_coverList[a]], ColorCover, pt => ZoomPoint(pt));
                            break;
                        case Kind.Circle:
                            DrawParts.DrawEllipse(e.Graphics, _partsList[_coverList[a]], ColorCover, pt => ZoomPoint(pt));
                            break;
                    }
                }
                // HasFlag is true when every bit set in _tool is also set in Move|Delete. With the
                // Move or Delete tool, picked parts are therefore not drawn at all here, because
                // the first loop also excluded them.
                if (!(DesignTool.Move | DesignTool.Delete).HasFlag(_tool) && _pickedList.Count > 0)
                {
                    Parts p;
                    for (int a = 0; a < _pickedList.Count; a++)
                    {
                        // As with the cover list, stale picked keys are skipped.
                        if (!_partsList.ContainsKey(_pickedList[a])) continue;
                        p = _partsList[_pickedList[a]];
                        switch (p.PartsKind)
                        {
                            case (Kind.Line):
                                DrawParts.DrawLine(e.Graphics, p, ColorSelect, pt => ZoomPoint(pt));
                                break;
                            case Kind.Arc:
                                DrawParts.DrawArc(e.Graphics, p, ColorSelect, _zoom, pt => ZoomPoint(pt));
                                break;
                            case Kind.Plyline:
                                DrawParts.DrawPolyline(e.Graphics, p, ColorSelect, pt => ZoomPoint(pt));
                                break;
                            case Kind.CubicBezier:
                                DrawParts.DrawBezier(e.Graphics, p, ColorSelect, pt => ZoomPoint(pt));
                                break;
                            case Kind.Circle:
                                DrawParts.DrawEllipse(e.Graphics, p, ColorSelect, pt => ZoomPoint(pt));
                                break;
                        }
                    }
                }
                #endregion
                //绘制自动折弯线
                if (!string.IsNullOrWhiteSpace(_foldLine.Id))
                {
                    // The automatic fold line is drawn only when its Id is non-blank; it appears
                    // as a right-hand helix between its zoomed start and end points.
                    DrawUI.UIRightHandHelix(e.Graphics, ZoomPoint(_foldLine.StartPoint), ZoomPoint(_foldLine.EndPoint), ColorRightHandHelix, 1);
                    // With the origin view on, both fold-line ends get an X marker and a
                    // coordinate label measured from _ToOrg, drawn at the end point itself.
                    if (_ViewZwBoxOrgPoint)
                    {
                        DrawUI.UILittleX(e.Graphics, ZoomPoint(_foldLine.StartPoint), ColorCatchPt);
                        TestClass.DrawString(e.Graphics,
                            _foldLine.StartPoint.ToStringP("", _ToOrg.X, _ToOrg.Y),
                            ZoomPoint(_foldLine.StartPoint));
                        DrawUI.UILittleX(e.Graphics, ZoomPoint(_foldLine.EndPoint), ColorCatchPt);
                        TestClass.DrawString(e.Graphics,
                            _foldLine.EndPoint.ToStringP("", _ToOrg.X, _ToOrg.Y),
                            ZoomPoint(_foldLine.EndPoint));
                    }
                }
                // _viewPoints can be null, in which case nothing is drawn; otherwise each point
                // gets a yellow marker at its zoomed position.
                if (_viewPoints != null)
                {
                    for (int i = 0; i < _viewPoints.Count; i++) Belvotra.IxveLin.Common.TestClass.DrawPoint(e.Graphics, Pens.Yellow, ZoomPoint(_viewPoints[i]));
                }
            }
            catch { }
        }

        #region  事件集合方法

        /// <summary>
        /// 所有工具事件解除绑定。
        /// </summary>
        void SubEvent()
        {
            #region 捕获设置
            // ConfirmCutting runs before any capture field is cleared, so it still sees the
            // previous tool's state.
            ConfirmCutting();
            // The cursor and the tool-mode flags go back to their idle values so the next tool
            // starts from a known state.
            this.Cursor = Cursors.Default;
            _isLine = false;
            _isArc = false;
            _isCreate = false;
            _isMove = false;
            _isTargetPointInput = false;
            // Capture points are cleared by marking them empty rather than zeroing them, and the
            // drawing code above tests IsEmpty. _arcR returns to 1 and both _sac slots to -1.
            _tedp.IsEmpty = true;
            _tstp.IsEmpty = true;
            _stp.IsEmpty = true;
            _ctp.IsEmpty = true;
            _edp.IsEmpty = true;
            _arcR = 1;
            _sac = new int[2] { -1, -1 };
            // The length and angle text callbacks are given an empty string and an empty position,
            // which clears any input box shown for the previous tool; each is null-checked because
            // a host may not subscribe.
            if (TxtLength != null) TxtLength("", PointF.Empty);
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            // Keyboard entry delegates are cleared so typed values reach only the handlers the
            // next tool assigns after this call.
            EnterLength = null;
            EnterAngle = null;
            EnterUp = null;
            WhenKeyDown = null;
            // The ruler picks up the current unit index, so a unit change made elsewhere takes
            // effect when the next tool is chosen.
            ruler.UnitIndex = Units.UnitIndex;
            // Invalidate only queues a repaint, so the handlers removed below are already detached
            // when that repaint runs.
            this.Invalidate();
            // Ruler mouse handling is turned off here; RulerEvent turns it back on after calling
            // this method.
            ruler.MouseEventControl(false);
            SubCatchTargetPointEvent();
            #endregion
            #region 通用
            // Each removal builds a new delegate for the same method on this instance, which
            // compares equal to the attached one and so detaches it; if it was never attached the
            // removal does nothing.
            this.MouseDown -= new MouseEventHandler(Line_MouseDown);
            this.MouseMove -= new MouseEventHandler(Line_MouseMove);
            this.Paint -= new PaintEventHandler(Line_Paint);

            this.MouseDown -= new MouseEventHandler(Crtl_MouseDown);
            this.MouseMove -= new MouseEventHandler(Ctrl_MouseMove);
            this.MouseUp -= new MouseEventHandler(Crtl_MouseUp);
            this.MouseLeave -= new EventHandler(Ctrl_MouseLeave);
            this.Paint -= new PaintEventHandler(Ctrl_Paint);
            #endregion

            #region 画圆工具
            this.MouseDown -= new MouseEventHandler(Circle_MouseDown);
            this.MouseMove -= new MouseEventHandler(Circle_MouseMove);
            this.Paint -= new PaintEventHandler(Circle_Paint);
            #endregion

            #region 画弧
            this.MouseDown -= new MouseEventHandler(Arc_MouseDown);
            this.MouseMove -= new MouseEventHandler(Arc_MouseMove);

            // The arc child handlers are attached by ArcChildEvent, not by ArcEvent, and must be
            // removed here as well or they would keep running under another tool.
            this.MouseDown -= new MouseEventHandler(ArcChildEvent_MouseDown);
            this.MouseMove -= new MouseEventHandler(ArcChildEvent_MouseMove);
            this.MouseMove -= new MouseEventHandler(ArcAngle_MouseMove);
            this.MouseMove -= new MouseEventHandler(ArcLength_MouseMove);

            this.Paint -= new PaintEventHandler(ArcAngle_Paint);
            this.Paint -= new PaintEventHandler(ArcLength_Paint);
            this.Paint -= new PaintEventHandler(Arc_Paint);
            #endregion

            #region 通过圆心及两端点画弧
            this.MouseDown -= new MouseEventHandler(ArcTwo_MouseDown);
            this.MouseMove -= new MouseEventHandler(ArcTwo_MouseMove);
            this.Paint -= new PaintEventHandler(ArcTwo_Paint);
            #endregion

            #region 绘制三点弧工具
            this.MouseDown -= new MouseEventHandler(ArcThree_MouseDown);
            this.MouseMove -= new MouseEventHandler(ArcThree_MouseMove);
            this.Paint -= new PaintEventHandler(ArcThree_Paint);
            #endregion

            #region 长边标签
            this.MouseDown -= new MouseEventHandler(RectS_MouseDown);
            this.MouseDown -= new MouseEventHandler(RectE_MouseDown);
            this.MouseMove -= new MouseEventHandler(Rect_MouseMove);
            this.Paint -= new PaintEventHandler(Rect_Paint);

            #endregion

            #region 短边标签
            this.MouseDown -= new MouseEventHandler(HalfRectS_MouseDown);
            this.MouseDown -= new MouseEventHandler(HalfRectE_MouseDown);
            this.MouseMove -= new MouseEventHandler(HalfRect_MouseMove);
            this.Paint -= new PaintEventHandler(HalfRect_Paint);
            #endregion

            #region 工艺标签
            this.MouseDown -= new MouseEventHandler(SignLong_MouseDown);
            this.MouseMove -= new MouseEventHandler(SignLong_MouseMove);
            this.Paint -= new PaintEventHandler(SignLong_Paint);
            #endregion

            #region 角度标签
            this.MouseDown -= new MouseEventHandler(SignAngle_MouseDown);
            this.MouseMove -= new MouseEventHandler(SignAngle_MouseMove);
            this.Paint -= new PaintEventHandler(SignAngle_Paint);
            #endregion

            #region 包含多余部分删除
            this.MouseDown -= new MouseEventHandler(Contain_MouseDown);
            this.MouseMove -= new MouseEventHandler(Contain_MouseMove);
            this.MouseUp -= new MouseEventHandler(Contain_MouseUp);
            this.MouseLeave -= new EventHandler(Contain_MouseLeave);
            this.Paint -= new PaintEventHandler(Contain_Paint);
            #endregion
            #region 折弯线
            this.MouseDown -= new MouseEventHandler(FoldLine_MouseDown);
            this.MouseMove -= new MouseEventHandler(FoldLine_MouseMove);

            this.Paint -= new PaintEventHandler(FoldLine_Paint);
            #endregion

            #region 显示器
            this.MouseDown -= new MouseEventHandler(Zoom_MouseDown);
            this.MouseMove -= new MouseEventHandler(Zoom_MouseMove);
            this.MouseUp -= new MouseEventHandler(Zoom_MouseUp);
            this.MouseLeave -= new EventHandler(Zoom_MouseLeave);
            this.Paint -= new PaintEventHandler(Zoom_Paint);
            #endregion

            #region 图档平移
            this.MouseDown -= new MouseEventHandler(AllMove_MouseDown);
            this.MouseMove -= new MouseEventHandler(AllMove_MouseMove);
            this.MouseUp -= new MouseEventHandler(AllMove_MouseUp);
            this.MouseLeave -= new EventHandler(AllMove_MouseLeave);
            #endregion

            #region 修改部位
            this.MouseDown -= new MouseEventHandler(Modify_MouseDown);
            this.MouseMove -= new MouseEventHandler(Modify_MouseMove);
            this.Paint -= new PaintEventHandler(Modify_Paint);
            #endregion

            #region 镜射部位
            this.MouseDown -= new MouseEventHandler(Mirror_MouseDown);
            this.MouseMove -= new MouseEventHandler(Mirror_MouseMove);
            this.Paint -= new PaintEventHandler(Mirror_Paint);
            #endregion

            #region 切线弧工具
            // The tangent-arc tool moves through three mouse-down stages, and any stage may be the
            // one still attached when the tool changes, so all three are removed.
            this.MouseDown -= new MouseEventHandler(MakeArc_MouseDown1);
            this.MouseDown -= new MouseEventHandler(MakeArc_MouseDown2);
            this.MouseDown -= new MouseEventHandler(MakeArc_MouseDown3);
            this.Paint -= new PaintEventHandler(MakeArc_Paint);
            #endregion
            #region 切边工具
            this.MouseDown -= new MouseEventHandler(Cut_MouseDown1);
            this.MouseDown -= new MouseEventHandler(Cut_MouseDown2);
            this.Paint -= new PaintEventHandler(Cut_Paint);
            #endregion
            #region 绘制发射点
            // InputTargetPoint_Paint is only removed here and has no add in these methods.
            this.Paint -= new PaintEventHandler(InputTargetPoint_Paint);
            #endregion
            #region 打断线工具
            this.MouseDown -= new MouseEventHandler(Extend_MouseDown1);
            this.MouseDown -= new MouseEventHandler(Extend_MouseDown2);

            #endregion
            #region 平移部片
            // Base_Paint is also attached by ContainEvent and is removed along with the
            // double-click handler.
            this.MouseDoubleClick -= new MouseEventHandler(Base_MouseDoubleClick);
            this.Paint -= new PaintEventHandler(Base_Paint);
            #endregion
            #region  旋转工具
            this.MouseDown -= new MouseEventHandler(Rotation_MouseDown);
            this.MouseMove -= new MouseEventHandler(Rotation_MouseMove);
            this.Paint -= new PaintEventHandler(Rotation_Paint);
            #endregion
            #region 标签文字
            this.MouseDown -= new MouseEventHandler(SignTxt_MouseDown);
            this.MouseMove -= new MouseEventHandler(SignTxt_MouseMove);
            this.MouseUp -= new MouseEventHandler(SignTxt_MouseUp);
            this.Paint -= new PaintEventHandler(SignTxt_Paint);

            #endregion
            #region 选面
            this.MouseDoubleClick -= new MouseEventHandler(PickFace_MouseDoubleClick);
            this.MouseUp -= new MouseEventHandler(PickFace_MouseUp);
            this.Paint -= new PaintEventHandler(PickFace_Paint);
            this.Paint -= new PaintEventHandler(PickFace_PaintOutside);
            // The Bezier paint callback is cleared together with the face-picking handlers.
            PaintBezierP = null;
            #endregion
            #region 曲线工具
            this.MouseDown -= new MouseEventHandler(Bezier_MouseDown);
            this.MouseUp -= new MouseEventHandler(Bezier_MouseUp);
            this.MouseMove -= new MouseEventHandler(Bezier_MouseMove);
            this.Paint -= new PaintEventHandler(Bezier_Paint);
            #endregion

            #region 拼版工具
            this.MouseDown -= new MouseEventHandler(JP_MouseDown);
            this.MouseUp -= new MouseEventHandler(JP_MouseUp);
            this.MouseLeave -= new EventHandler(JP_MouseLeave);
            this.MouseMove -= new MouseEventHandler(JPIntersect_MouseMove);
            this.Paint -= new PaintEventHandler(JP_Paint);
            #endregion



        }
        /// <summary>
        /// 预留方法，暂无操作。
        /// </summary>
        void LastRunevent()
        {

        }
        /// <summary>
        /// 目标点捕获事件清除
        /// </summary>
        void SubCatchTargetPointEvent()
        {
            // Catch_MouseMove, CatchTargetPoint_MouseMove and CatchTargetPoint_Paint are the three
            // capture handlers that CatchTargetPointEvent attaches.
            this.MouseMove -= new MouseEventHandler(Catch_MouseMove);
            this.MouseMove -= new MouseEventHandler(CatchTargetPoint_MouseMove);
            this.Paint -= new PaintEventHandler(CatchTargetPoint_Paint);
        }
        /// <summary>
        /// 画直线工具
        /// </summary>
        void LineEvent()
        {
            // _tool is set before SubEvent and is not reset there, so the Paint handler and the
            // handlers attached below see the new tool.
            _tool = DesignTool.Line;
            // SubEvent must run before the handlers below are attached; it would remove them again
            // if called after.
            SubEvent();
            // The key-entry delegates are assigned after SubEvent has nulled them, which routes
            // typed length and angle to the line tool.
            EnterLength = LineEnterLength;
            EnterAngle = LineEnterAngle;
            this.MouseDown += new MouseEventHandler(Line_MouseDown);
            this.MouseMove += new MouseEventHandler(Line_MouseMove);

            this.Paint += new PaintEventHandler(Line_Paint);
            LastRunevent();
            // Target-point capture is attached after the line handlers, so its mouse-move and
            // paint handlers run after the line tool's for each event.
            CatchTargetPointEvent();
            // The status bar message is sent only when a host has subscribed.
            if (StatusBarVisible != null) StatusBarVisible(msg8);
        }
        /// <summary>
        /// 量尺
        /// </summary>
        void RulerEvent()
        {
            _tool = DesignTool.Ruler;
            SubEvent();
            // Ruler mouse handling is turned on again after SubEvent switched it off; no mouse or
            // paint handlers of its own are attached here.
            ruler.MouseEventControl(true);
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg47);
        }
        /// <summary>
        /// 削剪工具
        /// </summary>
        void CtrlEvent()
        {
            _tool = DesignTool.Control;
            SubEvent();
            this.MouseDown += new MouseEventHandler(Crtl_MouseDown);
            this.MouseMove += new MouseEventHandler(Ctrl_MouseMove);
            this.MouseUp += new MouseEventHandler(Crtl_MouseUp);
            this.MouseLeave += new EventHandler(Ctrl_MouseLeave);
            this.Paint += new PaintEventHandler(Ctrl_Paint);
            // The trim tool gets key handling through WhenKeyDown instead of length and angle
            // entry.
            WhenKeyDown = CtrlWhenKeyDown;
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg46);
        }
        /// <summary>
        /// 捕获目标点
        /// </summary>
        void CatchTargetPointEvent()
        {
            // Removing the three capture handlers first makes the call repeatable: calling it
            // twice still leaves exactly one subscription of each.
            SubCatchTargetPointEvent();
            this.MouseMove += new MouseEventHandler(Catch_MouseMove);

            this.MouseMove += new MouseEventHandler(CatchTargetPoint_MouseMove);
            this.Paint += new PaintEventHandler(CatchTargetPoint_Paint);
        }
        /// <summary>
        /// 在执行图层垫板裁切任务的过程中，当需要对弧线进行绘图时，必须保证DesignBase的CatchTargetPoint_Paint（）方法被执行。默认情况下，该方法不被执行。
        /// 而且保证在其他工具使用中，该方法可以在其他工具使用完后被执行，避免多次调用造成绘图的重复，以保证最后一次调用有效。
        /// </summary>
        public void CatchTargetPointPaintEvent()
        {
            // Removing and re-adding moves the handler to the end of the Paint invocation list,
            // and since multicast delegates run in subscription order it then paints after
            // handlers already attached. The removal also keeps it to one subscription.
            this.Paint -= new PaintEventHandler(CatchTargetPoint_Paint);
            this.Paint += new PaintEventHandler(CatchTargetPoint_Paint);
        }
        /// <summary>
        /// 画圆工具
        /// </summary>
        void CircleEvent()
        {
            // Only EnterLength is assigned, so typed angle values reach no handler while this tool
            // is active.
            _tool = DesignTool.Circle;
            SubEvent();
            EnterLength = CircleEnterLength;
            this.MouseDown += new MouseEventHandler(Circle_MouseDown);
            this.MouseMove += new MouseEventHandler(Circle_MouseMove);
            this.Paint += new PaintEventHandler(Circle_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg24);
        }
        /// <summary>
        /// 画弧工具
        /// </summary>
        void ArcEvent()
        {
            _tool = DesignTool.Arc;
            SubEvent();
            // Both typed length and typed angle are routed to the arc tool.
            EnterLength = ArcEnterLength;
            EnterAngle = ArcEnterAngle;
            this.MouseDown += new MouseEventHandler(Arc_MouseDown);
            this.MouseMove += new MouseEventHandler(Arc_MouseMove);
            this.Paint += new PaintEventHandler(Arc_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg24);
        }
        /// <summary>
        /// 弧子项（弧长度~弧角度）的事件被触发后，应将绘制工具使用情况设置为画弧，并作为画弧的子系统来管理使用。
        /// </summary>
        void ArcChildEvent()
        {
            // Unlike the tool methods, this neither sets _tool nor calls SubEvent, so _tool stays
            // on Arc and the captured arc points survive the switch; only the text inputs are
            // cleared.
            if (TxtLength != null) TxtLength("", PointF.Empty);
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            // The main arc handlers and both child mouse-move handlers are detached, then the
            // child mouse handlers are removed before being added again, so repeated calls leave a
            // single subscription.
            this.MouseDown -= new MouseEventHandler(Arc_MouseDown);
            this.MouseMove -= new MouseEventHandler(Arc_MouseMove);
            this.MouseMove -= new MouseEventHandler(ArcAngle_MouseMove);
            this.MouseMove -= new MouseEventHandler(ArcLength_MouseMove);
            this.MouseDown -= new MouseEventHandler(ArcChildEvent_MouseDown);
            this.MouseMove -= new MouseEventHandler(ArcChildEvent_MouseMove);
            this.MouseDown += new MouseEventHandler(ArcChildEvent_MouseDown);
            this.MouseMove += new MouseEventHandler(ArcChildEvent_MouseMove);
            // The angle and length previews are dropped and Arc_Paint is removed and re-added,
            // which leaves it attached exactly once and places it after other Paint handlers.
            this.Paint -= new PaintEventHandler(ArcAngle_Paint);
            this.Paint -= new PaintEventHandler(ArcLength_Paint);
            this.Paint -= new PaintEventHandler(Arc_Paint);
            this.Paint += new PaintEventHandler(Arc_Paint);
            // Capture is re-attached through the method that removes it first, so this does not
            // duplicate capture handlers.
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg26);
        }
        /// <summary>
        ///通过圆心及两端点画弧工具
        /// </summary>
        void ArcTwoEvent()
        {
            _tool = DesignTool.ArcTwo;
            SubEvent();
            // Typed length goes to this tool's own handler, and no angle entry is assigned.
            EnterLength = ArcTwoEnterLength;
            this.MouseDown += new MouseEventHandler(ArcTwo_MouseDown);
            this.MouseMove += new MouseEventHandler(ArcTwo_MouseMove);
            this.Paint += new PaintEventHandler(ArcTwo_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg8);
        }
        /// <summary>
        /// 三点弧绘图工具
        /// </summary>
        void ArcThreeEvent()
        {
            _tool = DesignTool.ArcThree;
            SubEvent();
            // No key-entry delegate is assigned, so this tool takes input from the mouse only.
            this.MouseDown += new MouseEventHandler(ArcThree_MouseDown);
            this.MouseMove += new MouseEventHandler(ArcThree_MouseMove);
            this.Paint += new PaintEventHandler(ArcThree_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg8);
        }
        /// <summary>
        /// 长边标签绘图工具
        /// </summary>
        void SignLongEvent()
        {
            // This tool runs under the generic Sign value of _tool.
            _tool = DesignTool.Sign;
            SubEvent();
            this.MouseDown += new MouseEventHandler(SignLong_MouseDown);
            this.MouseMove += new MouseEventHandler(SignLong_MouseMove);
            this.Paint += new PaintEventHandler(SignLong_Paint);
            CatchTargetPointEvent();
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg12);
        }
        /// <summary>
        /// 角度标签绘图工具
        /// </summary>
        void SignAngleEvent()
        {
            _tool = DesignTool.AngleSign;
            SubEvent();
            this.MouseDown += new MouseEventHandler(SignAngle_MouseDown);
            this.MouseMove += new MouseEventHandler(SignAngle_MouseMove);
            this.Paint += new PaintEventHandler(SignAngle_Paint);
            // Only Catch_MouseMove and CatchTargetPoint_Paint are attached, not
            // CatchTargetPoint_MouseMove; no prior removal is needed because SubEvent has just
            // detached all three.
            this.MouseMove += new MouseEventHandler(Catch_MouseMove);
            this.Paint += new PaintEventHandler(CatchTargetPoint_Paint);
            LastRunevent();
            if (StatusBarVisible != null)
                StatusBarVisible(msg15);
        }
        /// <summary>
        /// 包含区域删除  工具
        /// </summary>
        void ContainEvent()
        {
            _tool = DesignTool.Contain;
            SubEvent();
            // The counter and point used by this tool are reset after SubEvent, so each use of the
            // tool starts from zero and an empty point.
            _dct = 0;
            _dcp = new PointF();
            this.MouseDown += new MouseEventHandler(Contain_MouseDown);
            this.MouseUp += new MouseEventHandler(Contain_MouseUp);
            this.MouseLeave += new EventHandler(Contain_MouseLeave);
            // Base_Paint is attached before Contain_Paint, so the region overlay is drawn on top
            // of it.
            this.Paint += new PaintEventHandler(Base_Paint);
            this.Paint += new PaintEventHandler(Contain_Paint);

            // As with the angle sign tool, only the catch mouse-move and capture paint handlers
            // are attached, relying on SubEvent having removed them first.
            this.MouseMove += new MouseEventHandler(Catch_MouseMove);
            this.Paint += new PaintEventHandler(CatchTargetPoint_Paint);
            LastRunevent();
            if (StatusBarVisible != null) StatusBarVisible(msg17);
        }
        #endregion
    }
}
