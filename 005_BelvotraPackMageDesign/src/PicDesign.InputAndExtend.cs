/*
 * Draws coordinate readouts near the cursor during target-point input and, on a left click, picks
 * the drawing part nearest the cursor. The click handler fills _pickedList and sets _stp from
 * _attractP, then rewires MouseDown so the next click goes to Extend_MouseDown2. The painter reads
 * that same _stp: while it is empty it shows the cursor's position from the origin, and once set
 * it shows the distance from the picked point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.FsLib;
using Belvotra.PackMage.Show3D;

using Newtonsoft.Json;

using Size = System.Drawing.Size;
using Belvotra.PackMage.PdfReference;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        /// <summary> 尺标输入文字 </summary>
        private void InputTargetPoint_Paint(object sender, PaintEventArgs e)
        {
            if (!_isTargetPointInput)
                return;
            // With no start point yet, the readout is the cursor's position relative to the
            // origin. Dividing the screen offset by _zoom gives drawing units: cursor X 300,
            // origin X 100, zoom 2 gives 100.
            if (_stp.IsEmpty)
            {
                //计算对象原点的坐标
                PointF tmpOrg = _ViewZwBoxOrgPoint == true ? this.ZoomPoint(-_ToOrg.X, -_ToOrg.Y) : this.ZoomPoint(0, 0);

                //计算显示的坐标大小
                float length = (_mouseP.X - tmpOrg.X) / _zoom;
                float angleLarge = (_mouseP.Y - tmpOrg.Y) / _zoom;

                TestClass.DrawString(e.Graphics, @"      X:", new PointF(_mouseP.X, _mouseP.Y - 20), ColorString);
                if (TxtLength != null)
                    TxtLength(StaticUnits.FormatUnit(length, false), new PointF(_mouseP.X + 80, _mouseP.Y - 13));

                TestClass.DrawString(e.Graphics, @"      Y:", _mouseP, ColorString);
                if (TxtAngle != null)
                    TxtAngleL(StaticUnits.FormatUnit(angleLarge, false), new PointF(_mouseP.X + 80, _mouseP.Y + 7));
            }
            else
            {
                // Once a start point exists, the readout is the absolute per-axis distance from
                // it, so it never goes negative whichever side of the start point the cursor is
                // on.
                float length = Math.Abs(_mouseP.X - _stp.X) / _zoom;
                float angleLarge = Math.Abs(_mouseP.Y - _stp.Y) / _zoom;

                TestClass.DrawString(e.Graphics, @"  --> X:", new PointF(_mouseP.X, _mouseP.Y - 20), ColorString);
                if (TxtLength != null)
                    TxtLength(StaticUnits.FormatUnit(length, false), new PointF(_mouseP.X + 80, _mouseP.Y - 13));

                TestClass.DrawString(e.Graphics, @"  --> Y:", _mouseP, ColorString);
                if (TxtAngle != null)
                    TxtAngleL(StaticUnits.FormatUnit(angleLarge, false), new PointF(_mouseP.X + 80, _mouseP.Y + 7));
            }
        }

        /// <summary>
        /// 选图形
        /// </summary>
        private void Extend_MouseDown1(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The selection is held back as a closure so that only the nearest part found by the
            // loop is acted on.
            Action select = null;
            // targBand is the best distance so far and starts at Band. A part must be closer than
            // _band and also closer than every part already seen to replace the pending selection.
            // For example, with parts at 3 and 5 pixels and a band of 8, the part at 3 wins.
            float targBand = Band;
            float catchBand = 0;
            foreach (var parts in _partsList)
            {
                switch (parts.Value.PartsKind)
                {

                    case Kind.Line:

                        if (_band > (catchBand = MouseControls.CatchLineDist(this.ZoomPoint(parts.Value.Stp), this.ZoomPoint(parts.Value.Edp), _mouseP, _band)))
                        {
                            if (catchBand < targBand)
                            {
                                targBand = catchBand;

                                var key = parts.Key;
                                select = () =>
                                {
                                    if (!_pickedList.Contains(key)) _pickedList.Add(key);
                                    _stp = _attractP;
                                };
                            }
                        }
                        break;

                    case Kind.Circlearc:

                        if (_band > (catchBand = MouseControls.CatchSLArcDist(this.ZoomPoint(parts.Value.Edp), this.ZoomPoint(parts.Value.Stp),
                            this.ZoomPoint(parts.Value.Ctp), _mouseP, parts.Value.IsLagArc, parts.Value.R * _zoom, _band)))
                        {
                            if (catchBand < targBand)
                            {
                                targBand = catchBand;

                                var key = parts.Key;
                                select = () =>
                                {
                                    if (!_pickedList.Contains(key)) _pickedList.Add(key);
                                    _stp = _attractP;
                                };
                            }
                        }
                        break;

                    case Kind.PolyLine:

                        // Polyline distance is measured in drawing units against _zBand.
                        // Multiplying by _zoom turns it into pixels so it can be compared with the
                        // other parts' screen distances.
                        if (_band > (catchBand = MouseControls.CatchPolyLineDist(parts.Value.Points, this.NotZoomPoint(_mouseP), _zBand) * _zoom))
                        {
                            if (catchBand < targBand)
                            {
                                targBand = catchBand;

                                var key = parts.Key;
                                select = () =>
                                {
                                    if (!_pickedList.Contains(key)) _pickedList.Add(key);
                                    _stp = _attractP;
                                };
                            }
                        }
                        break;
                }
            }

            if (select != null)
            {
                select();
                if (StatusBarVisible != null)
                    StatusBarVisible(msg31);

                // Removing Extend_MouseDown2 before adding it keeps it subscribed only once.
                // Removing this handler means the pick happens only once per click sequence.
                this.MouseDown -= new MouseEventHandler(this.Extend_MouseDown1);
                this.MouseDown -= new MouseEventHandler(Extend_MouseDown2);
                this.MouseDown += new MouseEventHandler(Extend_MouseDown2);
            }
        }
    }
}
