/*
 * Finds the snap point nearest the mouse and records it, and swaps a part for an edited copy with
 * undo entries. Each snapping class measures a candidate point against _mouseP in zoomed
 * coordinates. It takes the candidate only if it lies inside _band and is strictly closer than the
 * best distance so far. The winner is held as a deferred Action, and later, closer candidates
 * overwrite it. Each target-adding class appends a TargetPoint named by post-incrementing _name
 * and tagged by ListIn for that point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Belvotra.PackMage;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.FsLib;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.DynamicLogic;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.CommonPdf;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.ExtendMethod;

namespace Belvotra.PackMage.Client
{
	public partial class PdfPicBox : PictureBox
	{
		private sealed partial class sk
		{
			/// <summary>
			/// Adds pt as a target point of ckz.cje.cjc. Because _name++ is a post-increment, the
			/// point takes the current counter value and the next point gets a new one.
			/// </summary>
			internal void AddPoint()
			{
				ckz.cje.cjc.AddTargetPoint(new TargetPoint(ckz.cje.cjc._name++, ckz.cje.cjc.ListIn(ckz.lines, pt), pt));
			}
		}

		/// <summary>
		/// Snaps to the intersection of part ln with whichever other part lies under the mouse, or
		/// to the endpoints of part ln. Only the closest candidate is added.
		/// </summary>
		private sealed class IntersectionSnap
		{
			/// <summary>
			/// Key of the reference part in Box._partsList. It must be present, because
			/// CatchIntersections indexes it directly without checking.
			/// </summary>
			public int ln;
			/// <summary>
			/// Supplies the lines handed to ListIn and the shared dist/tdist pair. owner.dist must
			/// hold the starting best distance before CatchIntersections runs.
			/// </summary>
			public rd owner;

			PdfPicBox Box
			{
				get { return owner.cje.cjc; }
			}

			void AddPoint(PointF pt)
			{
				Box.AddTargetPoint(new TargetPoint(Box._name++, Box.ListIn(owner.lines, pt), pt));
			}

			/// <summary>
			/// Returns a new action for pt when pt beats the best so far, otherwise returns act
			/// unchanged. For example, with _band 8 and dist 5, a point at distance 3 wins and sets
			/// dist to 3. A later point at 4 then loses.
			/// </summary>
			Action SnapTo(PointF pt, Action act)
			{
				if (Box._band > (owner.tdist = MouseControls.CatchPointDist(Box.ZoomPoint(pt), Box._mouseP)))
				{
					if (owner.tdist < owner.dist)
					{
						owner.dist = owner.tdist;
						return () => AddPoint(pt);
					}
				}
				return act;
			}

			/// <summary>
			/// Each other part is tested only when the mouse is near it, and every intersection it
			/// yields goes through SnapTo. Nothing is added until the end, so only the overall
			/// winner becomes a target point.
			/// </summary>
			internal void CatchIntersections()
			{
				Action act = null;
				foreach (KeyValuePair<int, Parts> c in Box._partsList)
				{
					if (ln.Equals(c.Key))
						continue;

					switch (c.Value.PartsKind)
					{
						case Kind.Linear:
							// Linear parts are tested in part coordinates: the mouse is mapped
							// back by NotZoomPoint and the tolerance is _zBand. Part ln is treated
							// as an ellipse given by Ctp, C1 and R.
							if (MouseControls.CatchLine(c.Value.Stp, c.Value.Edp, Box.NotZoomPoint(Box._mouseP), Box._zBand))
							{
								PointF[] cross = UiMath.LineIntersectEllipse(c.Value.Stp, c.Value.Edp, Box._partsList[ln].Ctp, Box._partsList[ln].C1, Box._partsList[ln].R, 0.0001);
								// This break leaves the switch, so the loop moves on to the next
								// part.
								if (cross == null)
									break;
								for (int k = 0; k < cross.Length; k++)
									act = SnapTo(cross[k], act);
							}
							break;

						case Kind.Arc:
							// Here the other part is the arc. Each segment of part ln's Points is
							// cut against it, with a looser tolerance of 0.1.
							if (MouseControls.CatchSLArc(c.Value.Edp, c.Value.Stp, c.Value.Ctp, Box.NotZoomPoint(Box._mouseP), c.Value.IsLagArc, c.Value.R, Box._zBand))
							{
								for (int t = 1; t < Box._partsList[ln].Points.Length; t++)
								{
									PointF u = Box._partsList[ln].Points[t - 1];
									PointF v = Box._partsList[ln].Points[t];
									PointF[] cross = UiMath.LineIntersectArcPoint(u, v, c.Value.Ctp, c.Value.R, 0.1);
									if (cross == null)
										continue;
									for (int y = 0; y < cross.Length; y++)
										act = SnapTo(cross[y], act);
								}
							}
							break;

						case Kind.Poly:
							PointF[] pfs = c.Value.Points;
							// Only the polyline segments near the mouse are intersected with the
							// ellipse of part ln. A polyline with fewer than two points yields
							// nothing.
							for (int i = 1; i < pfs.Length; i++)
							{
								if (!MouseControls.CatchLine(pfs[i - 1], pfs[i], Box.NotZoomPoint(Box._mouseP), Box._zBand))
									continue;
								PointF[] cross = UiMath.LineIntersectEllipse(pfs[i - 1], pfs[i], Box._partsList[ln].Ctp, Box._partsList[ln].C1, Box._partsList[ln].R, 0.0001);
								if (cross == null)
									continue;
								for (int k = 0; k < cross.Length; k++)
									act = SnapTo(cross[k], act);
							}
							break;

						case Kind.Kline:
							PointF[] ds = c.Value.Points;
							for (int dt = 1; dt < ds.Length; dt++)
							{
								// Unlike the cases above, this test runs in zoomed coordinates
								// against _mouseP with _band. Both segments must lie near the
								// mouse.
								if (!MouseControls.CatchLine(Box.ZoomPoint(ds[dt - 1]), Box.ZoomPoint(ds[dt]), Box._mouseP, Box._band))
									continue;
								for (int dy = 1; dy < Box._partsList[ln].Points.Length; dy++)
								{
									PointF ed = Box._partsList[ln].Points[dy - 1];
									PointF en = Box._partsList[ln].Points[dy];
									if (!MouseControls.CatchLine(Box.ZoomPoint(ed), Box.ZoomPoint(en), Box._mouseP, Box._band))
										continue;
									// Equal slopes mean the segments are parallel or collinear,
									// with no single crossing point to compute.
									if (UiMath.LineK(ed, en) == UiMath.LineK(ds[dt - 1], ds[dt]))
										continue;
									PointF ps = UiMath.LineIntersectPoint(ed, en, ds[dt - 1], ds[dt]);
									// This is the same test as SnapTo, but the action adds the
									// crossing point projected onto the ellipse of part ln, not
									// the raw crossing point.
									if (Box._band > (owner.tdist = MouseControls.CatchPointDist(Box.ZoomPoint(ps), Box._mouseP)))
									{
										if (owner.tdist < owner.dist)
										{
											owner.dist = owner.tdist;
											// The ellipse values are copied into locals, so the
											// closure uses what part ln holds now.
											PointF ptcp = Box._partsList[ln].Ctp;
											PointF ptlp = Box._partsList[ln].C1;
											float ptr = Box._partsList[ln].R;
											act = () => AddPoint(UiMath.EllipsePoint(ptcp, ptlp, ptr, ps));
										}
									}
								}
							}
							break;
					}
				}

				// The endpoints of part ln are tried last. Because the comparison is strict, they
				// win only when strictly closer than every intersection.
				act = SnapTo(Box._partsList[ln].Stp, act);
				act = SnapTo(Box._partsList[ln].Edp, act);

				// When no candidate beat the starting dist, act stays null and no point is added.
				if (act != null) act();
			}
		}

		/// <summary>
		/// PathTargetA through PathTargetF each append their one stored point as a target point of
		/// scope.cjy.cje.cjc, using ListIn over scope.cjy.lines. They differ only in the field
		/// name.
		/// </summary>
		private sealed class PathTargetA
		{
			public PointF ps;
			public rp scope;

			internal void AddPoint()
			{
				scope.cjy.cje.cjc.AddTargetPoint(new TargetPoint(scope.cjy.cje.cjc._name++, scope.cjy.cje.cjc.ListIn(scope.cjy.lines, ps), ps));
			}
		}

		private sealed class PathTargetB
		{
			public PointF ps;
			public rp scope;

			internal void AddPoint()
			{
				scope.cjy.cje.cjc.AddTargetPoint(new TargetPoint(scope.cjy.cje.cjc._name++, scope.cjy.cje.cjc.ListIn(scope.cjy.lines, ps), ps));
			}
		}

		private sealed class PathTargetC
		{
			public PointF ps;
			public rp scope;

			internal void AddPoint()
			{
				scope.cjy.cje.cjc.AddTargetPoint(new TargetPoint(scope.cjy.cje.cjc._name++, scope.cjy.cje.cjc.ListIn(scope.cjy.lines, ps), ps));
			}
		}

		private sealed class PathTargetD
		{
			public PointF pt;
			public rp scope;

			internal void AddPoint()
			{
				scope.cjy.cje.cjc.AddTargetPoint(new TargetPoint(scope.cjy.cje.cjc._name++, scope.cjy.cje.cjc.ListIn(scope.cjy.lines, pt), pt));
			}
		}

		private sealed class PathTargetE
		{
			public PointF pt;
			public rp scope;

			internal void AddPoint()
			{
				scope.cjy.cje.cjc.AddTargetPoint(new TargetPoint(scope.cjy.cje.cjc._name++, scope.cjy.cje.cjc.ListIn(scope.cjy.lines, pt), pt));
			}
		}

		private sealed class PathTargetF
		{
			public PointF pt;
			public rp scope;

			internal void AddPoint()
			{
				scope.cjy.cje.cjc.AddTargetPoint(new TargetPoint(scope.cjy.cje.cjc._name++, scope.cjy.cje.cjc.ListIn(scope.cjy.lines, pt), pt));
			}
		}

		/// <summary>
		/// Swaps the stored part that has ps.ID for ps. It brackets the swap with an undo pair that
		/// both carry dt.
		/// </summary>
		private sealed class PartsReplacer
		{
			public double dt;
			public PdfPicBox pdbox;

			internal void Replace(Parts ps)
			{
				// NewParts() is stored for the old entry before it is removed, so undo keeps the
				// prior state of the part.
				pdbox._undo.Add(new OpsCAD(EOperationCAD.Modi, pdbox._partsList[ps.ID].NewParts(), dt));
				// Remove runs before Add so that re-adding the same key does not clash with the
				// old entry.
				pdbox._partsList.Remove(ps.ID);
				pdbox._partsList.Add(ps.ID, ps);
				pdbox._undo.Add(new OpsCAD(EOperationCAD.ModiNew, ps, dt));
			}
		}

		/// <summary>
		/// Tests the handle points of one part at a time. The best distance and winning action live
		/// in fields, so they carry over between calls.
		/// </summary>
		private sealed class FindOnLine
		{
			/// <summary>
			/// Distance of the candidate most recently measured. It is overwritten on every test.
			/// </summary>
			public float tdist;
			/// <summary>
			/// Best distance so far. A candidate must be within _band and strictly below this value
			/// to win.
			/// </summary>
			public float dist;
			public Action act;
			/// <summary>
			/// This field is read when the action runs, not when it is created, so its value at
			/// that moment goes into _tgp.
			/// </summary>
			public PointF atp;
			public PdfPicBox pdbox;

			/// <summary>
			/// Each handle that wins replaces act. Calling this for several parts leaves act set to
			/// the nearest handle over all of them.
			/// </summary>
			internal void CatchSnapPoint(Parts ptl)
			{
				switch (ptl.PartsKind)
				{
					case Kind.Linear:
						//吸做起点
						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.Stp), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								// The part ID is copied into ln, so the delegate looks the part up
								// again when it runs.
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.LineStart, Kind.Linear);
									// For a grabbed line start, _stp takes the opposite end (Edp)
									// and _edp takes the grabbed start.
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Edp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Stp;
								};
							}
						}

						//吸做终点
						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.Edp), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.LineEnd, Kind.Linear);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
								};
							}
						}
						break;

					case Kind.Arc:
						// 吸附弧线起点
						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.Stp), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.LineStart, Kind.Arc);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
									// Arc targets also record the centre point and radius.
									pdbox._ctp = (AttractPoint)pdbox._partsList[ln].Ctp;
									pdbox._arcR = pdbox._partsList[ln].R;
								};
							}
						}
						//吸附弧线终点
						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.Edp), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.LineEnd, Kind.Arc);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
									pdbox._ctp = (AttractPoint)pdbox._partsList[ln].Ctp;
									pdbox._arcR = pdbox._partsList[ln].R;
								};
							}
						}
						//弧线中点
						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.Ctp), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								// The third arc handle is Ctp, tagged Center.
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.Center, Kind.Arc);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
									pdbox._ctp = (AttractPoint)pdbox._partsList[ln].Ctp;
									pdbox._arcR = pdbox._partsList[ln].R;
								};
							}
						}
						break;

					case Kind.Poly:
						// u shares this object and the vertex array, so every candidate vertex can
						// refer to them.
						ug u = new ug();
						u.cni = this;
						u.pt = ptl.Points;
						int v = 0;
						while (v < u.pt.Length)
						{
							//多点线集图元顶点
							if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(u.pt[v]), pdbox._mouseP)))
							{
								if (tdist < dist)
								{
									uh y = new uh();
									y.cnj = u;
									dist = tdist;
									y.ln = ptl.ID;
									// _plkIdx is set as soon as a vertex wins, not inside the
									// action. A closer vertex later in this loop overwrites it.
									pdbox._plkIdx = v;
									// A different method of the new object is chosen for the first
									// vertex, the last vertex and any interior vertex.
									if (v == 0)
										act = new Action(y.cnk);
									else if (v == y.cnj.pt.Length - 1)
										act = new Action(y.cnl);
									else
										act = new Action(y.cnm);
								}
							}

							v++;
						}
						break;

					case Kind.Pline:
						// Pline parts offer four handles: Stp, Edp, C1 and C2. Every winner copies
						// all four into _stp, _edp, _tstp and _tedp.
						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.Stp), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.LineStart, Kind.Pline);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
									pdbox._tstp = (AttractPoint)pdbox._partsList[ln].C1;
									pdbox._tedp = (AttractPoint)pdbox._partsList[ln].C2;
								};
							}
						}

						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.Edp), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.LineEnd, Kind.Pline);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
									pdbox._tstp = (AttractPoint)pdbox._partsList[ln].C1;
									pdbox._tedp = (AttractPoint)pdbox._partsList[ln].C2;
								};
							}
						}

						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.C1), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									// C1 and C2 are tagged TStart and TEnd, which marks them apart
									// from the line ends.
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.TStart, Kind.Pline);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
									pdbox._tstp = (AttractPoint)pdbox._partsList[ln].C1;
									pdbox._tedp = (AttractPoint)pdbox._partsList[ln].C2;
								};
							}
						}

						if (pdbox._band > (tdist = MouseControls.CatchPointDist(pdbox.ZoomPoint(ptl.C2), pdbox._mouseP)))
						{
							if (tdist < dist)
							{
								dist = tdist;
								int ln = ptl.ID;
								act = delegate
								{
									pdbox._tgp = new TargetPoint(0, ln, atp, PointPosKind.TEnd, Kind.Pline);
									pdbox._stp = (AttractPoint)pdbox._partsList[ln].Stp;
									pdbox._edp = (AttractPoint)pdbox._partsList[ln].Edp;
									pdbox._tstp = (AttractPoint)pdbox._partsList[ln].C1;
									pdbox._tedp = (AttractPoint)pdbox._partsList[ln].C2;
								};
							}
						}
						break;

					// Parts of any other kind give no snap candidate and leave dist and act
					// unchanged.
					default:
						break;
				}
			}
		}
	}
}
