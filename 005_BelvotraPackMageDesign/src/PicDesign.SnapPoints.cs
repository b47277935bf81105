/*
 * Snap logic for the drawing surface: each method turns the current mouse position into an attract
 * point on some geometry and records what to draw for it in the shared _showCatch map. The mouse
 * is taken out of zoom with NotZoomPoint before any UiMath projection, while candidate points are
 * put into zoom with ZoomPoint before being measured against _mouseP. The constraint methods
 * (vertical, perpendicular, extension) project first and then let CatchTwo refine the result. The
 * standard-point methods try nearby endpoints, midpoints or arc centres first and fall back to a
 * projection. Each method writes _attractP and overwrites entries under the fixed keys "catch",
 * "pot" and "mouseP".
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using System.Xml.Linq;
using System.Windows.Forms.VisualStyles;
using Newtonsoft.Json;
namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// Projects the unzoomed mouse onto the line through p1 and p2, using the foot taken from
        /// target point ti. If CatchTwo finds a better point, the snap moves there and is marked
        /// with a big X; otherwise a little X marks the raw projection.
        /// </summary>
        public void SetVerticalLinePoint(int ti, PointF p1, PointF p2)
        {
            _attractP = UiMath.PerpendicularPoint(p1, p2, _targetPoints[ti].Pt, NotZoomPoint(_mouseP));
            PointF ca = new PointF();
            // CatchTwo gets both the projected point and the target point and may return a
            // replacement in ca. The out value is used only when it returns true.
            if (CatchTwo(ti, _attractP, _targetPoints[ti].Pt, out ca))
            {
                // _attractP must be updated before the markers are built so that the "catch" line
                // and the X sit on the caught point, not on the projection.
                _attractP = ca;

                // Writing under fixed keys replaces the previous frame's entries instead of piling
                // them up. Here the keys are the guide line from the attract point to the target,
                // the pedal marker at the target and the mouse marker.
                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);

                string s2 = "pot";
                ShowCatch tsc2 = new ShowCatch(ShowCatchType.Pedal, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s2, tsc2, (x, y) => tsc2);

                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.BigX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);
            }
            else
            {
                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);

                string s2 = "pot";
                ShowCatch tsc2 = new ShowCatch(ShowCatchType.Pedal, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s2, tsc2, (x, y) => tsc2);

                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.LittleX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);
            }
        }

        /// <summary>
        /// Slides the snap along the line from st through ed, following the mouse. The target point
        /// ti is used only for the CatchTwo check and as the far end of the "catch" guide. Unlike
        /// the vertical variants, this method does not write a "pot" marker, so any existing "pot"
        /// entry stays as it is.
        /// </summary>
        public void SetExtensionLinePoint(PointF st, PointF ed, int ti)
        {
            _attractP = UiMath.ExtensionLinePoint(st, ed, NotZoomPoint(_mouseP));
            PointF ca = new PointF();
            // The two branches differ only in the mouse marker: BigX when CatchTwo supplied a
            // point, LittleX for the plain extension projection.
            if (CatchTwo(ti, _attractP, _targetPoints[ti].Pt, out ca))
            {
                _attractP = ca;
                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);

                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.BigX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);

            }
            else
            {

                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);
                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.LittleX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);
            }
        }

        /// <summary>
        /// Runs the same steps, keys and markers as SetExtensionLinePoint for the same arguments.
        /// </summary>
        public void SetExtensionLinePoint2(PointF st, PointF ed, int ti)
        {
            _attractP = UiMath.ExtensionLinePoint(st, ed, NotZoomPoint(_mouseP));
            PointF ca = new PointF();
            // As above, ca replaces the projected point only when CatchTwo reports a catch.
            if (CatchTwo(ti, _attractP, _targetPoints[ti].Pt, out ca))
            {
                _attractP = ca;
                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);

                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.BigX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);
            }
            else
            {
                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);

                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.LittleX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);
            }
        }

        /// <summary>
        /// Snaps the mouse onto a line through target point ti using UiMath.VerticalLinePoint, and
        /// marks the target with a square rather than a pedal. The projection is computed from the
        /// target point and the mouse alone.
        /// </summary>
        public void SetVerticalLinePoint(int ti, PointF p1, PointF p2, bool isRuler)
        {
            _attractP = UiMath.VerticalLinePoint(_targetPoints[ti].Pt, NotZoomPoint(_mouseP));
            PointF ca = new PointF();
            if (CatchTwo(ti, _attractP, _targetPoints[ti].Pt, out ca))
            {
                _attractP = ca;
                // With isRuler set, the method returns after fixing _attractP, caught or not. The
                // caller then gets the snapped position but no entries are added to _showCatch.
                if (isRuler)
                {
                    return;
                }

                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);

                string s2 = "pot";
                ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s2, tsc2, (x, y) => tsc2);

                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.BigX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);
            }
            else
            {
                if (isRuler)
                {
                    return;
                }
                string s1 = "catch";
                ShowCatch tsc1 = new ShowCatch(_attractP, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s1, tsc1, (x, y) => tsc1);

                string s2 = "pot";
                ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, _targetPoints[ti].Pt, "");
                _showCatch.AddOrUpdate(s2, tsc2, (x, y) => tsc2);

                string s3 = "mouseP";
                ShowCatch tsc3 = new ShowCatch(ShowCatchType.LittleX, _attractP, "");
                _showCatch.AddOrUpdate(s3, tsc3, (x, y) => tsc3);
            }
        }

        /// <summary>
        /// Picks the nearest of p1, p2 and their midpoint within the catch band, otherwise snaps
        /// onto the line through p1 and p2. Each candidate is measured in zoomed space as
        /// CatchPointDist minus pdiagonal. A candidate wins only if it is inside _band and strictly
        /// closer than the best so far, so ties keep the earlier one (p1, then p2, then the
        /// midpoint). For example, with distances 5, 3 and 6 inside the band, p2 wins, because 6 is
        /// not below 3.
        /// </summary>
        public void SetLineCircleStandardPoint(PointF p1, PointF p2, Action action0, Action action1)
        {
            Action pointAction = null;
            // The running best starts at Band + 1, so the first in-band candidate is taken.
            double dis = this.Band + 1;
            double dis2 = 0;

            // The distance is assigned inside the condition, so dis2 holds this candidate's value
            // for the inner comparison.
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(p1), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    // A non-null action0 replaces the default endpoint snap. The action is only
                    // stored here and runs once, after all candidates are compared, so only the
                    // winner touches _attractP.
                    pointAction = action0 ?? new Action(() =>
                        {
                            _attractP = p1;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p1, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(p2), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    pointAction = action1 ?? new Action(() =>
                        {
                            _attractP = p2;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p2, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }
            // The midpoint has no caller override and always uses the default square marker. For
            // p1 (0,0) and p2 (10,4) it is (5,2), zoomed before measuring.
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    var p = new PointF((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f);
                    pointAction = new Action(() =>
                        {
                            _attractP = p;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            // When a point wins, the line fallback is skipped and "mouseP" is left untouched.
            if (pointAction != null)
            {
                pointAction();
                return;
            }

            // No point is close enough, so the mouse is projected onto the line through p1 and p2
            // and an hourglass is shown on it. In this branch "pot" is not rewritten.
            _attractP = UiMath.ExtensionLinePoint(p1, p2, NotZoomPoint(_mouseP));
            ShowCatch tsc1 = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
            _showCatch.AddOrUpdate("mouseP", tsc1, (x, y) => tsc1);
        }

        /// <summary>
        /// Works like the line version, but the three candidates are the arc's start ps, its end pe
        /// and the point returned by UiMath.CenterArcPoint for centre pc, radius r and islag.
        /// </summary>
        public void SetCircleArcStandardPoint(PointF ps, PointF pe, PointF pc, float r, bool islag, Action action0, Action action1)
        {
            Action pointAction = null;
            double dis = this.Band + 1;
            double dis2 = 0;
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(ps), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    pointAction = action0 ?? new Action(() =>
                    {
                        _attractP = ps;
                        ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, ps, "");
                        _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                    });
                }
            }
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(pe), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    pointAction = action1 ?? new Action(() =>
                        {
                            _attractP = pe;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, pe, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            // CenterArcPoint is evaluated once to measure and again to build the stored point.
            // Both calls get the same arguments.
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(UiMath.CenterArcPoint(pc, ps, pe, r, islag)), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    var p = UiMath.CenterArcPoint(pc, ps, pe, r, islag);
                    pointAction = new Action(() =>
                        {
                            _attractP = p;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            // When a point wins, the radius fallback below is skipped.
            if (pointAction != null)
            {
                pointAction();
                return;
            }

            // The fallback places the snap at radius r from pc toward the unzoomed mouse. Unlike
            // the line fallbacks, it also marks the centre pc under "pot".
            _attractP = UiMath.ArcPoint(pc, NotZoomPoint(_mouseP), r);
            ShowCatch tsc1 = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
            _showCatch.AddOrUpdate("mouseP", tsc1, (x, y) => tsc1);
            ShowCatch tcp = new ShowCatch(ShowCatchType.PointSquare, pc, "");
            _showCatch.AddOrUpdate("pot", tcp, (x, y) => tcp);
        }


        /// <summary>
        /// Follows the same steps as SetLineCircleStandardPoint: nearest of p1, p2 and midpoint
        /// within the band, with optional overrides for the two endpoints. Otherwise it projects
        /// onto the line through p1 and p2 with an hourglass marker.
        /// </summary>
        public void SetCircleHourglassStandardPoint(PointF p1, PointF p2, Action action0, Action action1)
        {
            Action pointAction = null;
            double dis = this.Band + 1;
            double dis2 = 0;

            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(p1), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    pointAction = action0 ?? new Action(() =>
                        {
                            _attractP = p1;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p1, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(p2), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    pointAction = action1 ?? new Action(() =>
                        {
                            _attractP = p2;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p2, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }
            // The midpoint is averaged in unzoomed coordinates and zoomed only for the distance
            // test.
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    var p = new PointF((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f);
                    pointAction = new Action(() =>
                        {
                            _attractP = p;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            if (pointAction != null)
            {
                pointAction();
                return;
            }

            _attractP = UiMath.ExtensionLinePoint(p1, p2, NotZoomPoint(_mouseP));
            ShowCatch tsc1 = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
            _showCatch.AddOrUpdate("mouseP", tsc1, (x, y) => tsc1);
        }

        /// <summary>
        /// Checks only the two points sp and ep for a band snap, with action0 and action1
        /// overriding their defaults. The fallback line runs through p1 and p2, which can differ
        /// from sp to ep.
        /// </summary>
        public void SetStandardSpace(PointF sp, PointF ep, PointF p1, PointF p2, Action action0, Action action1)
        {
            Action pointAction = null;
            double dis = this.Band + 1;
            double dis2 = 0;
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(sp), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    pointAction = action0 ?? new Action(() =>
                        {
                            _attractP = sp;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, sp, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            // ep replaces sp only when it is strictly closer, so at equal distance sp is kept.
            if (_band > ((dis2 = MouseControls.CatchPointDist(ZoomPoint(ep), _mouseP) - pdiagonal)))
            {
                if (dis2 < dis)
                {
                    dis = dis2;
                    pointAction = action1 ?? new Action(() =>
                        {
                            _attractP = ep;
                            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, ep, "");
                            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
                        });
                }
            }

            if (pointAction != null)
            {
                pointAction();
                return;
            }

            // This projection is used only when neither sp nor ep is within _band.
            _attractP = UiMath.ExtensionLinePoint(p1, p2, NotZoomPoint(_mouseP));

            ShowCatch tsc1 = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
            _showCatch.AddOrUpdate("mouseP", tsc1, (x, y) => tsc1);
        }
    }
}
