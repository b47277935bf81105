/*
 * Paints the edit overlay of the design surface, in two passes over state shared with the rest of
 * PicDesign. The first pass redraws the first picked part in ColorSelect and, while _isLine is
 * set, marks its editable points with ColorCatchPt squares. The second pass runs only while
 * _isCreate is set. It draws a dashed preview of the part named by _tgp, with the dragged point or
 * handle replaced by the working values _stp, _edp, _ctp, _tstp or _tedp. Other members must fill
 * these fields and _pickedList before the repaint, and every model point goes through ZoomPoint so
 * the preview follows the current zoom.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;


using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Design;
using UiMath = Belvotra.PackMage.BaseForDraw.UiMath;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 設計界面容器
    /// </summary> 
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// Paint handler for the modify mode; it only reads _partsList, _pickedList and the working
        /// points and never changes them.
        /// </summary>
        private void Modify_Paint(object sender, PaintEventArgs e)
        {
            // The index stays 0, so only the first entry of _pickedList is highlighted; entries 1
            // and 2 are read further down as neighbouring curves.
            int i = 0;


            // A picked name that is missing from _partsList is skipped instead of throwing, so a
            // stale selection simply draws no highlight.
            if (_pickedList.Count > 0)
                if (_partsList.ContainsKey(_pickedList[i]))
                {
                    // Kinds without a case here get no highlight and fall through to the preview
                    // pass.
                    switch (_partsList[_pickedList[i]].PartsKind)
                    {
                        case Kind.Line:
                            DrawParts.DrawLine(e.Graphics, _partsList[_pickedList[i]], ColorSelect, p => ZoomPoint(p));
                            // Handle squares appear only while _isLine is set: end points for a
                            // line, end points plus centre for an arc.
                            if (_isLine)
                            {
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Stp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Edp), ColorCatchPt);
                            }
                            break;
                        case Kind.Arc:
                            DrawParts.DrawArc(e.Graphics, _partsList[_pickedList[i]], ColorSelect, _zoom, p => ZoomPoint(p));
                            if (_isLine)
                            {
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Stp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Edp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Ctp), ColorCatchPt);
                            }
                            break;
                        case Kind.PolyLine:
                            DrawParts.DrawPolyline(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                            if (_isLine)
                            {
                                // A polyline gets a square on every vertex, so a vertex in the
                                // middle can be picked as well as the two ends.
                                foreach (PointF p in _partsList[_pickedList[i]].Points)
                                    DrawUI.UIPointSquare(e.Graphics, ZoomPoint(p), ColorCatchPt);
                            }
                            break;
                        case Kind.BEZIER:
                            DrawParts.DrawBezier(e.Graphics, _partsList[_pickedList[i]], ColorSelect, p => ZoomPoint(p));
                            if (_isLine)
                            {
                                // Dashed guide lines join each end point to its own control point,
                                // C1 with the start and C2 with the end, so the handles show which
                                // end they belong to.
                                Pen pn = new Pen(ColorCatchPt);
                                pn.DashStyle = DashStyle.Dash;
                                e.Graphics.DrawLine(pn, ZoomPoint(_partsList[_pickedList[i]].Stp), ZoomPoint(_partsList[_pickedList[i]].C1));
                                e.Graphics.DrawLine(pn, ZoomPoint(_partsList[_pickedList[i]].Edp), ZoomPoint(_partsList[_pickedList[i]].C2));
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Stp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].Edp), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].C1), ColorCatchPt);
                                DrawUI.UIPointSquare(e.Graphics, ZoomPoint(_partsList[_pickedList[i]].C2), ColorCatchPt);
                            }
                            break;
                    }
                }
            // The rest of the method draws only while an edit is in progress.
            if (!_isCreate) return;

            // One dashed ColorProcess pen serves every preview below.
            Pen p1 = new Pen(ColorProcess, 0.01f);
            p1.DashStyle = DashStyle.Dash;

            // The preview is chosen by the kind of part being edited and then by which of its
            // points is being dragged.
            switch (_tgp.LineKind)
            {
                case Kind.Line:
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.StartPoint:
                            // Dragging the start point: the line is drawn from the new position in
                            // _edp to the part's unchanged end point.
                            e.Graphics.DrawLine(p1, ZoomPoint(_edp), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            break;
                        case PointPosKind.EndPoint:
                            // Dragging the end point keeps the stored start point and ends the
                            // line at _edp.
                            e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_edp));
                            break;
                    }
                    break;
                case Kind.Arc:
                    // The arc preview takes its radius in model units, so it is multiplied by
                    // _zoom to match the zoomed points.
                    DrawUI.DrawArc(e.Graphics, p1, ZoomPoint(_stp), ZoomPoint(_edp), ZoomPoint(_ctp), _arcR * _zoom, true);
                    break;
                case Kind.PolyLine:
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.StartPoint:
                            e.Graphics.DrawLine(p1, ZoomPoint(_edp), ZoomPoint(_stp));
                            break;
                        case PointPosKind.EndPoint:
                            e.Graphics.DrawLine(p1, ZoomPoint(_stp), ZoomPoint(_edp));
                            break;
                        case PointPosKind.CneterPoint:
                            // A middle vertex needs both neighbours, at Name - 1 and Name + 1, and
                            // the two segments meet at _edp; the first and last vertices use the
                            // StartPoint and EndPoint cases instead.
                            e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].Points[_tgp.Name - 1]), ZoomPoint(_edp));
                            e.Graphics.DrawLine(p1, ZoomPoint(_edp), ZoomPoint(_partsList[_tgp.LineName].Points[_tgp.Name + 1]));
                            break;
                    }
                    break;
                case Kind.BEZIER:
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.StartPoint:
                            // Moving the start point: the curve is redrawn from _stp with _tstp as
                            // its first control point, while C2 and Edp keep their stored values.
                            e.Graphics.DrawBezier(p1, ZoomPoint(_stp), ZoomPoint(_tstp), ZoomPoint(_partsList[_tgp.LineName].C2), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            e.Graphics.DrawLine(p1, ZoomPoint(_stp), ZoomPoint(_tstp));
                            e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].C2), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            // With Ctrl held, the second picked entry is taken as the curve before
                            // this one and is redrawn so that it now ends at the moved start
                            // point.
                            if (_isCtrl && _pickedList.Count > 1)
                                if (_partsList.ContainsKey(_pickedList[1]))
                                {
                                    // That curve's C2 moves by the same offset as the start point.
                                    // Example: C2 (10,10), old Stp (20,20), new _stp (25,18) gives
                                    // temp (15,8).
                                    float ndx = _partsList[_pickedList[1]].C2.X + _stp.X - _partsList[_tgp.LineName].Stp.X;
                                    float ndy = _partsList[_pickedList[1]].C2.Y + _stp.Y - _partsList[_tgp.LineName].Stp.Y;
                                    PointF temp = new PointF(ndx, ndy);
                                    e.Graphics.DrawBezier(p1, ZoomPoint(_partsList[_pickedList[1]].Stp), ZoomPoint(_partsList[_pickedList[1]].C1), ZoomPoint(temp), ZoomPoint(_stp));
                                    e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_pickedList[1]].Stp), ZoomPoint(_partsList[_pickedList[1]].C1));
                                    e.Graphics.DrawLine(p1, ZoomPoint(temp), ZoomPoint(_stp));
                                }



                            break;
                        case PointPosKind.C1Point:
                            // Dragging C1: the preview replaces only the first control point,
                            // using _tstp, and keeps both end points.
                            e.Graphics.DrawBezier(p1, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_tstp), ZoomPoint(_partsList[_tgp.LineName].C2), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_tstp));
                            e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].C2), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            if (_isCtrl && _pickedList.Count > 1)
                                if (_partsList.ContainsKey(_pickedList[1]))
                                {
                                    // The previous curve's C2 is passed through
                                    // UiMath.RotationPoint together with this curve's start, old
                                    // C1 and new C1. The result is drawn as that curve's second
                                    // control point, which ends at the shared start point.
                                    PointF pt1 = UiMath.RotationPoint(_partsList[_tgp.LineName].Stp, _partsList[_tgp.LineName].C1, _tstp, _partsList[_pickedList[1]].C2);
                                    e.Graphics.DrawBezier(p1, ZoomPoint(_partsList[_pickedList[1]].Stp), ZoomPoint(_partsList[_pickedList[1]].C1), ZoomPoint(pt1), ZoomPoint(_partsList[_tgp.LineName].Stp));
                                    e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_pickedList[1]].Stp), ZoomPoint(_partsList[_pickedList[1]].C1));
                                    e.Graphics.DrawLine(p1, ZoomPoint(pt1), ZoomPoint(_partsList[_tgp.LineName].Stp));
                                }


                            break;
                        case PointPosKind.C2Point:
                            // Dragging C2 works the same way at the other end: _tedp replaces the
                            // second control point.
                            e.Graphics.DrawBezier(p1, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_partsList[_tgp.LineName].C1), ZoomPoint(_tedp), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_partsList[_tgp.LineName].C1));
                            e.Graphics.DrawLine(p1, ZoomPoint(_tedp), ZoomPoint(_partsList[_tgp.LineName].Edp));
                            // For the end of the curve, the third picked entry is used as the
                            // following curve, whose start is drawn at this curve's end point.
                            if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                            {
                                // The following curve's C1 is derived from the old and new C2
                                // around Edp. The following curve's own C2 and Edp stay as stored.
                                PointF pt1 = UiMath.RotationPoint(_partsList[_tgp.LineName].Edp, _partsList[_tgp.LineName].C2, _tedp, _partsList[_pickedList[2]].C1);
                                e.Graphics.DrawBezier(p1, ZoomPoint(_partsList[_tgp.LineName].Edp), ZoomPoint(pt1), ZoomPoint(_partsList[_pickedList[2]].C2), ZoomPoint(_partsList[_pickedList[2]].Edp));
                                e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].Edp), ZoomPoint(pt1));
                                e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_pickedList[2]].C2), ZoomPoint(_partsList[_pickedList[2]].Edp));
                            }

                            break;
                        case PointPosKind.EndPoint:
                            // Moving the end point: the curve now ends at _edp, with _tedp as its
                            // second control point.
                            e.Graphics.DrawBezier(p1, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_partsList[_tgp.LineName].C1), ZoomPoint(_tedp), ZoomPoint(_edp));
                            e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_tgp.LineName].Stp), ZoomPoint(_partsList[_tgp.LineName].C1));
                            e.Graphics.DrawLine(p1, ZoomPoint(_tedp), ZoomPoint(_edp));
                            if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                            {
                                // The following curve's C1 shifts by the end point's offset.
                                // Example: C1 (30,0), old Edp (20,0), _edp (22,5) gives temp
                                // (32,5), and that curve now starts at _edp.
                                float ndx = _partsList[_pickedList[2]].C1.X + _edp.X - _partsList[_tgp.LineName].Edp.X;
                                float ndy = _partsList[_pickedList[2]].C1.Y + _edp.Y - _partsList[_tgp.LineName].Edp.Y;
                                PointF temp = new PointF(ndx, ndy);
                                e.Graphics.DrawBezier(p1, ZoomPoint(_edp), ZoomPoint(temp), ZoomPoint(_partsList[_pickedList[2]].C2), ZoomPoint(_partsList[_pickedList[2]].Edp));
                                e.Graphics.DrawLine(p1, ZoomPoint(_edp), ZoomPoint(temp));
                                e.Graphics.DrawLine(p1, ZoomPoint(_partsList[_pickedList[2]].C2), ZoomPoint(_partsList[_pickedList[2]].Edp));
                            }


                            break;
                    }
                    break;
            }
        }
    }
}
