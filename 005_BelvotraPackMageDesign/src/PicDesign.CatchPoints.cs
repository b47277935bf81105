/*
 * Implements the snapping ("catch") step of a PictureBox-based design canvas. Each method picks a
 * point for _attractP and records marker shapes in _showCatch under slot keys such as "pot",
 * "pot2", "mouseP" and "catch2", so a later AddOrUpdate on the same key replaces the earlier
 * marker. Points are either converted with NotZoomPoint before being stored, or passed through
 * ZoomPoint before being measured against _mouseP, so every distance test is done in the same
 * space as the mouse position. Each method catches its own exceptions and only writes the message
 * to the console, so a failure leaves whatever was already assigned. CatchTargetPoint differs from
 * the rest: it runs delayed on a background delegate, scans picked points and every part for the
 * nearest hit, and registers the result through AddTargetPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.FsLib;
namespace Belvotra.PackMage.Design
{
    /// DESIGN 코드 모듈
    public partial class PicDesign : PictureBox
    {
      /// <summary>
      /// Snaps to ps or pe when that end lies within the band of the cursor, after pdiagonal is
      /// subtracted from its screen distance. Otherwise it snaps to the point on the ellipse curve
      /// nearest the cursor. Each candidate's side effects are wrapped in an Action and only the
      /// winning one runs, so a farther end never overwrites _attractP or the "pot" marker.
      /// </summary>
      void CatchPedalCenter(PointF ps, PointF pe, PointF pc, PointF lp, float r, float pdiagonal)
      {
          try
          {               
              // tband starts one above Band, so the first in-band candidate always passes the
              // closer-than-best test; after that it holds the best distance. Example with _band
              // and Band both 5: ps at 3 and pe at 2 move tband from 6 to 3, and pe wins because 2
              // < 3.
              double tband = Band + 1;
              double dist = 0;
              Action action = null;
              // ps is stored unzoomed, so it goes through ZoomPoint before being measured against
              // the screen mouse position. A positive pdiagonal lowers the measured distance and
              // so widens the catch radius by that amount.
              if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(ps), _mouseP) - pdiagonal))
              {
                  if (dist < tband)
                  {
                      tband = dist;
                      action = () =>
                      {
                          _attractP = ps;
                          ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, ps, "");
                          _showCatch.AddOrUpdate("pot",tsc , (x, y) => { return tsc; });
                      };
                  }
              }
              // pe replaces the ps action only when strictly closer, so on an exact tie the start
              // point ps is kept.
              if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pe), _mouseP) - pdiagonal))
              {
                  if (dist < tband)
                  {
                      tband = dist;
                      action = () =>
                      {
                          _attractP = pe;
                          ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, pe, "");
                          _showCatch.AddOrUpdate("pot", tsc, (x, y) => { return tsc; });
                      };
                  }
              }
              // A null action means neither end was in range, and the fallback snaps onto the
              // curve itself.
              if (action != null) action();
              else
              {
                  // The mouse is converted back with NotZoomPoint before EllipsePoint, so
                  // _attractP stays in the same unzoomed space as ps and pe.
                  _attractP = UiMath.EllipsePoint(pc, lp, r, NotZoomPoint(_mouseP));
                  ShowCatch tsc1 = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
                  // Only this fallback writes the "mouseP" slot; the endpoint branches update
                  // "pot" alone.
                  _showCatch.AddOrUpdate("mouseP",tsc1, (x, y) => { return tsc1; });
                  // In the fallback the "pot" square sits on the centre pc, while the hourglass
                  // marks the point on the curve.
                  ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, pc, "");
                  _showCatch.AddOrUpdate("pot", tsc2, (x, y) => { return  tsc2; });                  
              }

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchPedal:" + ex.Message);
          }
      }
      /// <summary>
      /// Converts p with NotZoomPoint, stores it as the snap point, and shows a square in "pot"
      /// that replaces any earlier marker in that slot.
      /// </summary>
      void CatchEllipseCenter(System.Drawing.PointF p)
      {
          try
          {
              _attractP = NotZoomPoint(p);
              {
                  ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, _attractP, "");
                  _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
              }

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEllipse:" + ex.Message);
          }
      }
      /// <summary>
      /// Works like CatchEllipseCenter but marks the converted point with a Pedal shape instead of
      /// a square.
      /// </summary>
      void CatchEllipseSP(System.Drawing.PointF pp)
      {
          try
          {
              _attractP = NotZoomPoint(pp);
              ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
              _showCatch.AddOrUpdate("pot", tsc, (x, y) => { return tsc; });

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEllipseSP:" + ex.Message);
          }
      }
      /// <summary>
      /// sor chooses pp[0] when true and pp[1] when false. With false the array needs at least two
      /// points; otherwise the index error is only logged and nothing changes.
      /// </summary>
      void CatchEllipseCPEdit(System.Drawing.PointF[] pp, bool sor)
      {
          try
          {
              if(sor)
              {
                  _attractP = NotZoomPoint(pp[0]);
                  ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot", tsc, (x, y) => { return tsc; });
              }
              else
              {
                  _attractP = NotZoomPoint(pp[1]);
                  ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot", tsc, (x, y) => { return tsc; });
              }

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEllipse:" + ex.Message);
          }
      }
      /// <summary>
      /// Converts pp, makes it the snap point, and puts a Pedal marker in "pot".
      /// </summary>
      void CatchEllipseSEDEdit(System.Drawing.PointF pp, bool sed)
      {
          try
          {
              _attractP = NotZoomPoint(pp);
              {
                  ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot", tsc, (x, y) => { return tsc; });
              }

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEllipseSr:" + ex.Message);
          }
      }
      /// <summary>
      /// Moves the snap point and then empties _showCatch entirely, so "pot", "pot2", "mouseP" and
      /// "catch2" all disappear and nothing is drawn for this catch.
      /// </summary>
      void CatchEllipseCEdit(System.Drawing.PointF pp)
      {
          try
          {
              _attractP = NotZoomPoint(pp);
              _showCatch.Clear();
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEllipseC:" + ex.Message);
          }

      }
      /// <summary>
      /// Converts pp and marks it with a cross rather than a square or Pedal shape.
      /// </summary>
      void CatchCenter(System.Drawing.PointF pp)
      {
          try
          {
              _attractP = NotZoomPoint(pp);
              ShowCatch tsc = new ShowCatch(ShowCatchType.PointCross, _attractP, "");
              _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchCenter:" + ex.Message);
          }
      }
      /// <summary>
      /// Converts pp and marks it with a Pedal shape in "pot".
      /// </summary>
      void CatchSP(System.Drawing.PointF pp)
      {
          try
          {
              _attractP = NotZoomPoint(pp);
              ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
              _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchSP:" + ex.Message);
          }
      }
      /// <summary>
      /// Shows both points, pp[0] in "pot" and pp[1] in "pot2". _attractP is assigned twice and
      /// ends as pp[1]. A one-element array throws after the first marker is written, which leaves
      /// "pot" updated and _attractP at pp[0].
      /// </summary>
      void CatchPolyPoint(System.Drawing.PointF[] pp)
      {
          try
          {
              _attractP = NotZoomPoint(pp[0]);
              ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
              _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
              _attractP = NotZoomPoint(pp[1]);
              ShowCatch tsc2 = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
              _showCatch.AddOrUpdate("pot2", tsc2, (x, y) => { return tsc2; });
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchPolyPoint:" + ex.Message);
          }
      }
      /// <summary>
      /// Single-candidate form of CatchPedalCenter. It snaps to pp when its zoomed position is
      /// within the band of the cursor, and otherwise to the cursor itself. pp is stored without
      /// conversion, so it must already be in unzoomed coordinates.
      /// </summary>
      void CatchEllipseP(System.Drawing.PointF pp)
      {
          try
          {
              double tband = Band + 1;
              double dist = 0;
              Action action = null;
              // No pdiagonal is subtracted here, so the catch radius is exactly _band in screen
              // units.
              if (_band > (dist = MouseControls.CatchPointDist(ZoomPoint(pp), _mouseP)))
              {
                  if (dist < tband)
                  {
                      tband = dist;
                      action = () =>
                      {
                          _attractP = pp;
                          ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, pp, "");
                          _showCatch.AddOrUpdate("pot", tsc, (x, y) => { return tsc; });
                      };
                  }
              }
              if (action != null) action();
              else
              {
                  // The fallback keeps the cursor, converted to unzoomed space, as the snap point
                  // and marks it with a cross.
                  _attractP = NotZoomPoint(_mouseP);
                  ShowCatch tsc = new ShowCatch(ShowCatchType.PointCross, _attractP, "");
                  _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
              }

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchPP:" + ex.Message);
          }
      }
      /// <summary>
      /// Snaps to st and writes its cross to the "catch2" slot rather than "pot", so any marker
      /// already in "pot" stays visible.
      /// </summary>
      void CatchLine(System.Drawing.PointF st,System.Drawing.PointF ed)
      {
          try
          {
              _attractP = NotZoomPoint(st);
              ShowCatch tsc = new ShowCatch(ShowCatchType.PointCross, _attractP, "");
              _showCatch.AddOrUpdate("catch2",tsc, (x, y) => { return tsc; });
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchLine:" + ex.Message);
          }

      }
      /// <summary>
      /// Converts pt and marks it with a cross in "pot".
      /// </summary>
      void CatchLineCenter(PointF pt)
      {
          try
          {
              _attractP = NotZoomPoint(pt);
              ShowCatch tsc = new ShowCatch(ShowCatchType.PointCross, _attractP, "");
              _showCatch.AddOrUpdate("pot", tsc, (x, y) => { return tsc; });
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchLine:" + ex.Message);
          }

      }
      /// <summary>
      /// Converts pp and marks it with a Pedal shape in "pot".
      /// </summary>
      void CatchPedal(PointF pp)
      {
          try
          {
              _attractP = NotZoomPoint(pp);
              ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
              _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchPedal:" + ex.Message);
          }
      }
      /// <summary>
      /// Uses the same selection rule as CatchEllipseCPEdit: sor true takes pp[0] and false takes
      /// pp[1].
      /// </summary>
      void CatchPedalEdit(PointF[] pp, bool sor)
      {
          try
          {
              if(sor)
              {
                  _attractP = NotZoomPoint(pp[0]);
                  ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
              }
              else
              {
                  _attractP = NotZoomPoint(pp[1]);
                  ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
              }
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchPedal:" + ex.Message);
          }
      }
      /// <summary>
      /// Either value of sr gives a Pedal marker at the converted point in "pot".
      /// </summary>
      void CatchSrEdit(PointF pp, bool sr)
      {
          try
          {
              _attractP = NotZoomPoint(pp);
              if (sr)
              {

                  ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
              }
              else
              {
                  ShowCatch tsc = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot",tsc, (x, y) => { return tsc; });
              }
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchSrEdit:" + ex.Message);
          }
      }
      /// <summary>
      /// Only empties _showCatch; _attractP keeps whatever value it had before.
      /// </summary>
      void CatchCPEdit(System.Drawing.PointF pp)
      {
          try
          {
              _showCatch.Clear();
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchSrEdit:" + ex.Message);
          }
      }
      /// <summary>
      /// Drops a perpendicular from pt onto the line through st and ed and marks its foot with a
      /// Pedal shape in "pot2". It then checks the two ends against the cursor in screen space, ed
      /// first, and returns early with a cross on the first end within pcR. Otherwise _attractP
      /// becomes the projection of the unzoomed cursor onto st–ed, and "catch2" holds the shape
      /// built from st, ed, pt and pcR.
      /// </summary>
      void CatchLinePedal(PointF st, PointF ed, PointF pt, float pcR)
      {
          try
          {
              {
                  PointF pj = UiMath.PointProjection(st, ed, pt);
                  // When pt lies within pcR of its own projection, pt itself is used. Example:
                  // with pcR 4 and a projection 2.5 away, pj becomes pt, so a point already near
                  // the line is not moved.
                  if (pcR > Distance.Spoint2point(pj, pt)) pj = pt;
                  _attractP = NotZoomPoint(pj);
                  ShowCatch tsc1 = new ShowCatch(ShowCatchType.Pedal, _attractP, "");
                  _showCatch.AddOrUpdate("pot2",tsc1, (x, y) => { return tsc1; });
                  // ed is tested before st, so when both ends are within pcR of the cursor, ed
                  // wins.
                  if (pcR > Distance.Spoint2point(ZoomPoint(ed), _mouseP))
                  {
                      // The round trip through ZoomPoint and NotZoomPoint yields ed in the space
                      // NotZoomPoint returns. st is only reused as a temporary here, because the
                      // method returns before the later projection would read it.
                      st = NotZoomPoint(ZoomPoint(ed));
                      _attractP = st;
                      ShowCatch tsc = new ShowCatch(ShowCatchType.PointCross, _attractP, "");
                      _showCatch.AddOrUpdate("catch2", tsc, (x, y) => { return tsc; });
                      return;
                  }
                  if (pcR > Distance.Spoint2point(ZoomPoint(st), _mouseP))
                  {
                      ed = NotZoomPoint(ZoomPoint(st));
                      _attractP = ed;
                      ShowCatch tsc = new ShowCatch(ShowCatchType.PointCross, _attractP, "");
                      _showCatch.AddOrUpdate("catch2", tsc, (x, y) => { return tsc; });
                      return;
                  }
              }
              // This is reached only when neither end is near, so the projection and the guide
              // shape both use the original st and ed. The "pot2" Pedal marker from the first step
              // is kept.
              _attractP = UiMath.PointProjection(st, ed, NotZoomPoint(_mouseP));
              ShowCatch tsc2 = new ShowCatch(st, ed, pt, pcR, "");
              _showCatch.AddOrUpdate("catch2",tsc2, (x, y) => { return tsc2; });
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchLinePedal:" + ex.Message);
          }

      }
      /// <summary>
      /// Snaps to the converted pp[0] and builds the "catch2" shape from ppa.ed, pp[0], ppa.ct and
      /// pcR. The shape receives pp[0] unconverted, while _attractP receives NotZoomPoint(pp[0]).
      /// </summary>
      void CatchEqualCenter(PointF[] pp, ppoint ppa, float pcR)
      {
          try
          {
              _attractP = NotZoomPoint(pp[0]);
              ShowCatch tsc1 = new ShowCatch(ppa.ed, pp[0], ppa.ct, pcR, "");
              _showCatch.AddOrUpdate("catch2",tsc1, (x, y) => { return tsc1; });

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEqual:" + ex.Message);
          }

      }
      /// <summary>
      /// Same as CatchEqualCenter but uses pp[1], so pp needs at least two elements; otherwise the
      /// index error is only logged.
      /// </summary>
      void CatchEqualPedal(PointF[] pp, ppoint ppa, float pcR)
      {
          try
          {
              {
                  _attractP = NotZoomPoint(pp[1]);
                  ShowCatch tsc1 = new ShowCatch(ppa.ed, pp[1], ppa.ct, pcR, "");
                  _showCatch.AddOrUpdate("catch2",tsc1, (x, y) => { return tsc1; });
                  return;
              }
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchLinePedal:" + ex.Message);
          }

      }
      /// <summary>
      /// Projects ip onto the line through st and pt, then chooses one of three outcomes based on
      /// _pickedCentor.Angle and isRuler.
      /// </summary>
      void ReferenceLine(PointF ip, PointF pt, PointF st, bool isRuler)
      {
          try
          {
              PointF pj = UiMath.PointProjection(st, pt, ip);
              // An Angle of exactly 0 snaps straight to ip and draws the two-point shape from ip
              // to its converted copy. In this case the projection pj is computed but not used.
              if (_pickedCentor.Angle == 0)
              {
                  _attractP = NotZoomPoint(ip);
                  ShowCatch tsc = new ShowCatch(ip, _attractP, "");
                  _showCatch.AddOrUpdate("catch2",tsc, (x, y) => { return tsc; });
                  return;
              }
              // In ruler mode only the snap point moves, and the markers already in _showCatch are
              // left as they were.
              if (isRuler)
              {
                  _attractP = NotZoomPoint(ip);
              }
              else
              {
                  // Otherwise a guide from ip to its foot pj goes in "catch2" and a square at pj
                  // goes in "pot2". The snap target is the converted pj, not ip.
                  ShowCatch tsc = new ShowCatch(ip, pj, "");
                  _showCatch.AddOrUpdate("catch2", tsc, (x, y) => { return tsc; });
                  _attractP = NotZoomPoint(pj);
                  ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, pj, "");
                  _showCatch.AddOrUpdate("pot2", tsc2, (x, y) => { return tsc2; });
              }
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchLinePedal:" + ex.Message);
          }
      }
      /// <summary>
      /// Runs the same steps as ReferenceLine: the same projection, the same Angle test and the
      /// same ruler branch.
      /// </summary>
      void ReferenceLineCenter(PointF ip, PointF pt, PointF st, bool isRuler)
      {
          try
          {
              PointF pj = UiMath.PointProjection(st, pt, ip);
              if (_pickedCentor.Angle == 0)
              {
                  _attractP = NotZoomPoint(ip);
                  ShowCatch tsc = new ShowCatch(ip, _attractP, "");
                  _showCatch.AddOrUpdate("catch2",tsc, (x, y) => { return tsc; });
                  return;
              }
              if (isRuler)
              {
                  _attractP = NotZoomPoint(ip);
              }
              else
              {
                  ShowCatch tsc = new ShowCatch(ip, pj, "");
                  _showCatch.AddOrUpdate("catch2",tsc, (x, y) => { return tsc; });
                  _attractP = NotZoomPoint(pj);
                  ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, pj, "");
                  _showCatch.AddOrUpdate("pot2", tsc2, (x, y) => { return tsc2; });
              }
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchLinePedal:" + ex.Message);
          }
      }
      /// <summary>
      /// Snaps to the converted ip[0] and shows a "catch2" shape built from ip[0], ppa.st, ppa.ct
      /// and pcR.
      /// </summary>
      void PickedEqualLine(PointF[] ip, ppoint ppa, float pcR)
      {
          try
          {
              _attractP = NotZoomPoint(ip[0]);
              ShowCatch tsc1 = new ShowCatch(ip[0], ppa.st, ppa.ct, pcR, "");
              _showCatch.AddOrUpdate("catch2",tsc1, (x, y) => { return tsc1; });

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEqualLine:" + ex.Message);
          }

      }
      /// <summary>
      /// When eqtype is true, the call delegates to PickedEqualLine on ip[0]. When false, it does
      /// the same with ip[1], so ip then needs two elements.
      /// </summary>
      void PickedEqualLine2(PointF[] ip, ppoint ppa, float pcR, bool eqtype)
      {
          try
          {
              if (eqtype)
              {
                  PickedEqualLine(ip, ppa, pcR);
                  return;
              }
              else
              {
                  _attractP = NotZoomPoint(ip[1]);
                  ShowCatch tsc1 = new ShowCatch(ip[1], ppa.st, ppa.ct, pcR, "");
                  _showCatch.AddOrUpdate("catch2",tsc1, (x, y) => { return tsc1; });
                  return;
              }

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchEqualLine:" + ex.Message);
          }

      }
      /// <summary>
      /// In ruler mode only the snap point moves. Otherwise it draws a guide from ip to ppa.pt and
      /// a square at ppa.pt, while the snap target stays ip rather than ppa.pt.
      /// </summary>
      void ReferenceEqualLine(PointF ip, ppoint ppa, bool isRuler)
      {
          try
          {
              if (isRuler) _attractP = NotZoomPoint(ip);
              else
              {
                  ShowCatch tsc1 = new ShowCatch(ip, ppa.pt, "");
                  _showCatch.AddOrUpdate("catch2",tsc1, (x, y) => { return tsc1; });
                  _attractP = NotZoomPoint(ip);
                  ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, ppa.pt, "");
                  _showCatch.AddOrUpdate("pot2", tsc2, (x, y) => { return tsc2; });
              }

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchRefenceEqualLine:" + ex.Message);
          }

      }
      /// <summary>
      /// Produces the same result as ReferenceEqualLine for both values of isRuler; the explicit
      /// returns do not change the outcome.
      /// </summary>
      void ReferenceEqualLine2(PointF ip, ppoint ppa, bool isRuler)
      {
          try
          {
              if (isRuler)
              {
                  _attractP = NotZoomPoint(ip);
                  return;
              }
              else
              {
                  ShowCatch tsc1 = new ShowCatch(ip, ppa.pt, "");
                  _showCatch.AddOrUpdate("catch2", tsc1, (x, y) => { return tsc1; });
                  _attractP = NotZoomPoint(ip);
                  ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, ppa.pt, "");
                  _showCatch.AddOrUpdate("pot2", tsc2, (x, y) => { return tsc2; });

                  return;
                  
              }
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchRefenceEqualLine:" + ex.Message);
          }

      }
      /// <summary>
      /// Draws the guide for either value of isRuler and marks ppa.pt with a Pedal shape instead of
      /// a square. The snap target is the converted ip.
      /// </summary>
      void ReferenceEqualLineCentor(PointF ip, ppoint ppa, bool isRuler)
      {
          try
          {
              ShowCatch tsc1 = new ShowCatch(ip, ppa.pt, "");
              _showCatch.AddOrUpdate("catch2", tsc1, (x, y) => { return tsc1; });
              _attractP = NotZoomPoint(ip);
              ShowCatch tsc2 = new ShowCatch(ShowCatchType.Pedal, ppa.pt, "");
              _showCatch.AddOrUpdate("pot2", tsc2, (x, y) => { return tsc2; });

          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchRefenceEqualLineCentor:" + ex.Message);
          }

      }
      /// <summary>
      /// Follows the same steps as ReferenceEqualLine2: ruler mode only moves the snap point, and
      /// otherwise it draws a guide plus a square at ppa.pt.
      /// </summary>
      void ReferenceEqualLinePedal(PointF ip, ppoint ppa, bool isRuler)
      {
          try
          {
              if (isRuler)
              {
                  _attractP = NotZoomPoint(ip);
                  return;
              }
              else
              {
                  ShowCatch tsc1 = new ShowCatch(ip, ppa.pt, "");
                  _showCatch.AddOrUpdate("catch2", tsc1, (x, y) => { return tsc1; });
                  _attractP = NotZoomPoint(ip);
                  ShowCatch tsc2 = new ShowCatch(ShowCatchType.PointSquare, ppa.pt, "");
                  _showCatch.AddOrUpdate("pot2", tsc2, (x, y) => { return tsc2; });

                  return;
                  
              }
          }
          catch (Exception ex)
          {
              Console.WriteLine("--> CatchRefenceEqualLine:" + ex.Message);
          }

      }
      /// <summary>
      /// Adds at most one TargetPoint for a hovered position. The work is started through
      /// BeginInvoke, so it runs on a thread-pool thread and the caller returns immediately.
      /// </summary>
      void CatchTargetPoint(PointF movP, float pband)
      {
          new Action(() =>
          {
              try
              {
                  // The 550 ms wait, together with the two checks below, makes the search run only
                  // after the cursor has settled near movP.
                  Thread.Sleep(550);
                  // The search stops if the cursor has since left the pband radius around movP.
                  if (!MouseControls.CatchPoint(movP, _mouseP, pband)) return;
                  // The search also stops if the cursor is still within pband of _cmovP, the
                  // position handled last. This way a steady hover adds one target rather than one
                  // per mouse move.
                  if (MouseControls.CatchPoint(_cmovP, _mouseP, pband)) return;
                  // movP is recorded as handled before the search, so a later call near it stops
                  // even if this search finds nothing.
                  _cmovP = movP;
                  float tdist = 0;
                  // lines collects the key of every part whose outline is within the band. The
                  // closures read this list only when action runs after both loops, so the chosen
                  // TargetPoint receives the full list, including parts found after the winner.
                  List<int> lines = new List<int>();
                  // dist starts at Band and only shrinks, so a candidate must be closer than Band
                  // and than every earlier candidate; on a tie the earlier one is kept.
                  float dist = Band;
                  Action action = null;
                  // Picked points are tried first, each compared in screen space after ZoomPoint.
                  foreach (PointF p in _pickedSize)
                  {
                      if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(p), _mouseP)))
                      {
                          if (tdist < dist)
                          {
                              dist = tdist;
                              action = () =>
                              {
                                  // _name++ hands each new TargetPoint the next number as it is
                                  // created.
                                  AddTargetPoint(new TargetPoint(_name++, ListIn(lines, p), p));
                              };
                          }
                      }
                  }
                  foreach (var i in _partsList)
                  {
                      // While a move is in progress, parts that are in _pickedList are skipped and
                      // cannot become targets.
                      if (_isMove && _pickedList.Contains(i.Key)) continue;
                      switch (i.Value.PartsKind)
                      {
                          case Kind.Line:
                              // Segment distance is measured between the zoomed ends and the
                              // screen mouse; any part within the band is recorded in lines
                              // whether or not it wins.
                              if (_band > (tdist = MouseControls.CatchLineDist(ZoomPoint(i.Value.Stp), ZoomPoint(i.Value.Edp), _mouseP, _band)))
                              {
                                  lines.Add(i.Key);
                                  if (dist > tdist)
                                  {
                                      dist = tdist;
                                      action = () =>
                                      {
                                          // These closures look up _partsList[i.Key] when they run
                                          // after the loop, rather than using values copied now.
                                          PointF pt = MouseControls.CatchLinePointXY(ZoomPoint(_partsList[i.Key].Stp),
                                              ZoomPoint(_partsList[i.Key].Edp), _mouseP);
                                          AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                      };
                                  }
                              }
                              break;
                          case Kind.Arc:
                              // Arcs pass Edp before Stp, along with IsLagArc and the radius
                              // scaled by _zoom, so the radius matches the screen-space ends.
                              if (_band > (tdist = MouseControls.CatchSLArcDist(ZoomPoint(i.Value.Edp), ZoomPoint(i.Value.Stp), ZoomPoint(i.Value.Ctp), _mouseP, i.Value.IsLagArc, i.Value.R * _zoom, _band)))
                              {
                                  lines.Add(i.Key);
                                  if (dist > tdist)
                                  {
                                      dist = tdist;
                                      action = () =>
                                      {
                                          PointF pt = MouseControls.CatchCirclePointXY(ZoomPoint(_partsList[i.Key].Stp),
                                              ZoomPoint(_partsList[i.Key].Edp),
                                                  ZoomPoint(_partsList[i.Key].Ctp), _mouseP);
                                          AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                      };
                                  }
                              }
                              // The arc centre is a separate point candidate. Its value is copied
                              // into ct now, so the closure uses this centre.
                              if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[i.Key].Ctp), _mouseP)))
                              {
                                  if (tdist < dist)
                                  {
                                      dist = tdist;
                                      PointF ct = _partsList[i.Key].Ctp;
                                      action = () =>
                                      {
                                          AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ct), ct));
                                      };
                                  }
                              }
                              break;
                          case Kind.List:
                              // List parts are treated as consecutive segments from their point
                              // array. A key enters lines only once even if several segments are
                              // in range, and an array with fewer than two points gives no
                              // candidate.
                              for (int j = 1; j < i.Value.Points.Length; j++)
                              {
                                  PointF st = i.Value.Points[j - 1];
                                  PointF ed = i.Value.Points[j];
                                  if (_band > (tdist = MouseControls.CatchLineDist(ZoomPoint(st), ZoomPoint(ed), _mouseP, _band)))
                                  {
                                      if(!lines.Contains(i.Key))lines.Add(i.Key);
                                      if (dist > tdist)
                                      {
                                          dist = tdist;
                                          action = () =>
                                          {
                                              PointF pt = MouseControls.CatchLinePointXY(ZoomPoint(st),
                                                  ZoomPoint(ed), _mouseP);
                                              AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                          };
                                      }
                                  }
                              }
                              break;
                          case Kind.PolyLine:
                              // For a polyline, the whole shape is measured at once and the target
                              // is the raw cursor position rather than a projected point.
                              if (_band > (tdist = MouseControls.CatchPolyLineDist(ZoomPoint(i.Value.Points), _mouseP, _band)))
                              {
                                  lines.Add(i.Key);
                                  if (dist > tdist)
                                  {
                                      dist = tdist;
                                      action = () =>
                                      {
                                          PointF pt = _mouseP;
                                          AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                      };
                                  }
                              }
                              break;
                          case Kind.Ellipse:
                              // The ellipse centre is tested as a point candidate first, then the
                              // border can replace it if closer.
                              if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(i.Value.Ctp), _mouseP)))
                              {
                                  if (tdist < dist)
                                  {
                                      dist = tdist;
                                      PointF ct = i.Value.Ctp;
                                      action = () =>
                                      {
                                          AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ct), ct));
                                      };
                                  }
                              }
                              #region ellipse border
                              // The border distance is computed in unzoomed space: the cursor is
                              // converted and the band divided by Zoom, then the result is
                              // multiplied by Zoom back into screen units. Example: Zoom 2 and
                              // _band 10 pass a band of 5, and a model distance of 3 becomes 6,
                              // which is compared with 10.
                              if (_band > (tdist = MouseControls.CatchEllipseDist(i.Value.Stp, i.Value.Edp, i.Value.Ctp, i.Value.C1, i.Value.R, NotZoomPoint(_mouseP), _band / Zoom) * Zoom))
                              {
                                  lines.Add(i.Key);
                                  if (dist > tdist)
                                  {
                                      dist = tdist;
                                      action = () =>
                                      {
                                          PointF pt = MouseControls.CatchEllipsePointXY(ZoomPoint(_partsList[i.Key].Stp),
                                                  ZoomPoint(_partsList[i.Key].Edp),ZoomPoint(
                                                      _partsList[i.Key].Ctp), ZoomPoint(_partsList[i.Key].C1 / Zoom),
                                                          ZoomPoint(_partsList[i.Key].R / Zoom), _mouseP);
                                          AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                      };
                                  }
                              }
                              #endregion
                              break;
                      }
                  }
                  // Only the nearest candidate found across all parts runs, so at most one
                  // TargetPoint is added per call.
                  if (action != null) action();
              }
              catch (Exception ex)
              {
                  // Errors on the background thread are only logged. The _cmovP update made before
                  // the failure remains.
                  Console.WriteLine("--> CatchTargetPoint_MouseMove:" + ex.Message);
              }
          }).BeginInvoke(null, null);
      }
    }
}
