/*
 * Collects arcs, lines, polylines and cubic Bezier curves as coordinate arrays in arr, and records
 * how their ends connect so they can be emitted as continuous paths. Each Add method appends its
 * geometry to arr and passes a Protity to BaseAdd. That Protity carries a start point, an end
 * point and an arr index. BaseAdd joins it to a stored entry that shares an exact endpoint,
 * building nested groups whose OrIdxs hold the parts and whose Order flags mark direction.
 * TallyUp, run after the adds, re-joins entries and links chains whose ends lie less than 1 unit
 * apart. It then flattens the groups into single segments, each with an arr index and a forward or
 * reversed flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    public class ProtityTallyUp//道物取条器
    {
        /// <summary>
        /// Geometry store in add order, tagged by TypeIdx. A CUR holds start, control 1, control 2
        /// and end as x,y pairs; an L holds start and end; a PL holds all polyline x,y pairs. Leaf
        /// Protity entries point back here through OrIdx.
        /// </summary>
        public List<TypeArray> arr = new List<TypeArray>();
        /// <summary>
        /// Pending chains: each entry is a single segment or a group, and its Stx/Sty and Edx/Edy
        /// are the chain's free ends. BaseAdd rewrites entries here and TallyUp consumes them.
        /// </summary>
        List<Protity> tup = new List<Protity>();
        public void AddC(float X, float Y, float Width, float Height, float startAngle, float sweepAngle)//圆弧
        {
            // Zero width, zero height or zero sweep adds nothing to arr or tup.
            if (!(Width != 0 && Height != 0) || sweepAngle == 0) return;
            PointF[] p = null;

            if (Math.Abs(sweepAngle) > 91)
            {
                // Example: a sweep of 270 gives num_x = 4 and everyAngle = 67, because
                // (int)sweepAngle / num_x is integer division. The last piece takes the rest, 270
                // - 201 = 69. A negative sweep gives negative steps, e.g. -180 gives three pieces
                // of -60.
                int num_x = (int)(Math.Abs(sweepAngle) / 90) + 1;
                float everyAngle = (int)sweepAngle / num_x;
                // Only the third point changes per piece, carrying that piece's start angle and
                // sweep; the first two carry the rectangle origin and size.
                PointF[] PFs = new PointF[3] { new PointF(X, Y), new PointF(Width, Height), new PointF(startAngle, sweepAngle) };
                List<Protity> PLs = new List<Protity>();
                for (int i = 0; i < num_x; i++) 
                {
                    PFs[2].X = startAngle + everyAngle * i;
                    if (i != num_x - 1) PFs[2].Y = everyAngle;
                    else PFs[2].Y = sweepAngle - (everyAngle * i);
                    // p[0] and p[3] serve as the piece's endpoints; p[1] and p[2] are stored as
                    // its control points.
                    p = PdfCreate.CircleToCurve(PFs);
                    arr.Add(new TypeArray() { TypeIdx = "CUR", ArrayValue = new float[] { p[0].X, p[0].Y, p[1].X, p[1].Y, p[2].X, p[2].Y, p[3].X, p[3].Y } });
                    // Pieces are collected instead of sent to BaseAdd one by one, so the whole arc
                    // joins other geometry only at its outer ends.
                    PLs.Add(new Protity() { Stx = p[0].X, Sty = p[0].Y, Edx = p[3].X, Edy = p[3].Y, OrIdx = arr.Count - 1, Order = true });
                }
                // The group spans from the first piece's start to the last piece's end, and OrIdxs
                // keeps the pieces in drawing order.
                BaseAdd(new Protity() { Stx = PLs[0].Stx, Sty = PLs[0].Sty, Edx = PLs[PLs.Count - 1].Edx, Edy = PLs[PLs.Count - 1].Edy, Order = true, OrIdxs = PLs.ToList() },-1);
            }
            else
            {
                PointF[] PFs = new PointF[3] { new PointF(X, Y), new PointF(Width, Height), new PointF(startAngle, sweepAngle) };
                p = PdfCreate.CircleToCurve(PFs);
                arr.Add(new TypeArray() { TypeIdx = "CUR", ArrayValue = new float[] { p[0].X, p[0].Y, p[1].X, p[1].Y, p[2].X, p[2].Y, p[3].X, p[3].Y } });
                BaseAdd(new Protity() { Stx = p[0].X, Sty = p[0].Y, Edx = p[3].X, Edy = p[3].Y, OrIdx = arr.Count - 1, Order = true }, -1);
            }         
        }
        /// <summary>
        /// 从stx，sty到edx，edy的绘制顺序
        /// </summary>
        public void AddL(float stx, float sty, float edx, float edy)//直线
        {
            // Forward order runs from stx,sty to edx,edy; BaseAdd may set Order false if reversing
            // lets the line join an existing chain.
            arr.Add(new TypeArray() { TypeIdx = "L", ArrayValue = new float[] { stx, sty, edx, edy } });
            BaseAdd(new Protity() { Stx = stx, Sty = sty, Edx = edx, Edy = edy, OrIdx = arr.Count - 1, Order = true }, -1);
        }
        public void AddPL(List<float> ary)//折线
        {
            arr.Add(new TypeArray() { TypeIdx = "PL", ArrayValue = ary.ToArray() });
            // ary is a flat x,y list; its first pair becomes the start and its last pair the end,
            // so fewer than two values make these reads throw.
            BaseAdd(new Protity() { Stx = ary[0], Sty = ary[1], Edx = ary[ary.Count - 2], Edy = ary[ary.Count - 1], OrIdx = arr.Count - 1, Order = true }, -1);
        }
        /// <summary>
        /// 单条贝塞尔曲线
        /// </summary>
        /// <param name="stx">起点x</param>
        /// <param name="c1x">控制点1x</param>
        /// <param name="c2x">控制点2x</param>
        public void AddCUR(float stx, float sty, float edx, float edy, float c1x, float c1y, float c2x, float c2y)//贝塞尔曲线
        {
            // Stored as start, control 1, control 2, end, the same layout AddC uses for
            // CircleToCurve output.
            arr.Add(new TypeArray() { TypeIdx = "CUR", ArrayValue = new float[] { stx, sty, c1x, c1y, c2x, c2y, edx, edy } });
            BaseAdd(new Protity() { Stx = stx, Sty = sty, Edx = edx, Edy = edy, OrIdx = arr.Count - 1, Order = true }, -1);
        }
        /// <summary>
        /// 多条贝塞尔曲线
        /// </summary>
        public void AddCURs(PointF[] bps)
        {
            List<Protity> PLs = new List<Protity>();
            // bps is read in groups of four points: start, control 1, control 2, end. Points past
            // the last full group are ignored, e.g. 10 points give two curves.
            for (int i = 3; i < bps.Length; i += 4)
            {
                arr.Add(new TypeArray() { TypeIdx = "CUR", ArrayValue = new float[] { bps[i - 3].X, bps[i - 3].Y, bps[i - 2].X, bps[i - 2].Y, bps[i - 1].X, bps[i - 1].Y, bps[i].X, bps[i].Y } });
                PLs.Add(new Protity() { Stx = bps[i - 3].X, Sty = bps[i - 3].Y, Edx = bps[i].X, Edy = bps[i].Y, OrIdx = arr.Count - 1, Order = true });
            }
            // With fewer than four points PLs is empty and PLs[0] throws. The group's ends are the
            // first curve's start and the last curve's end, even if the curves do not touch each
            // other.
            BaseAdd(new Protity() { Stx = PLs[0].Stx, Sty = PLs[0].Sty, Edx = PLs[PLs.Count - 1].Edx, Edy = PLs[PLs.Count - 1].Edy, Order = true, OrIdxs = PLs.ToList() },-1);
        }
        /// <summary>
        /// Joins tnow to the first tup entry that shares an endpoint by exact float equality,
        /// replacing that entry with a two-part group; each branch breaks, so a call makes at most
        /// one join. With idx = -1 an unjoined tnow is appended. With idx &gt;= 0 only entries
        /// before idx are compared, and tnow, which is tup[idx], is removed once it has been joined
        /// into an earlier slot.
        /// </summary>
        private void BaseAdd(Protity tnow, int idx = -1)
        {
            bool IsOrderS = false;
            bool IsOrderE = false;

            for (int i = 0; i < tup.Count; i++)
            {
                if (idx > -1 && i >= idx) break;
                Protity tcomp = tup[i];
                // Starts coincide: tnow is walked backwards, so the group runs from tnow's end
                // through the shared point to tcomp's end.
                if (!IsOrderS && tcomp.Stx == tnow.Stx && tcomp.Sty == tnow.Sty)
                {
                    IsOrderS = true;
                    tnow.Order = false;
                    Protity tn = new Protity() { Stx = tnow.Edx, Sty = tnow.Edy, Edx = tcomp.Edx, Edy = tcomp.Edy, Order = true, OrIdxs = new List<Protity>() { tnow, tcomp } };
                    tup[i] = tn;
                    
                    break;
                }
                else if (!IsOrderS && tcomp.Edx == tnow.Stx && tcomp.Edy == tnow.Sty)
                {
                    // tcomp ends where tnow starts: tnow follows tcomp forwards, and the group
                    // runs from tcomp's start to tnow's end.
                    IsOrderS = true;
                    tnow.Order = true;
                    Protity tn = new Protity() { Stx = tcomp.Stx, Sty = tcomp.Sty, Edx = tnow.Edx, Edy = tnow.Edy, Order = true, OrIdxs = new List<Protity>() { tcomp, tnow } };
                    tup[i] = tn;
                   
                    break;
                }
                else if (!IsOrderE && tcomp.Stx == tnow.Edx && tcomp.Sty == tnow.Edy)
                {
                    // tnow ends where tcomp starts: tnow goes first, forwards, then tcomp.
                    IsOrderE = true;
                    tnow.Order = true;
                    Protity tn = new Protity() { Stx = tnow.Stx, Sty = tnow.Sty, Edx = tcomp.Edx, Edy = tcomp.Edy, Order = true, OrIdxs = new List<Protity>() { tnow, tcomp } };
                    tup[i] = tn;
                    break;
                }
                else if (!IsOrderE && tcomp.Edx == tnow.Edx && tcomp.Edy == tnow.Edy)
                {
                    // Ends coincide: tnow is reversed and follows tcomp, so the group ends at
                    // tnow's start.
                    IsOrderE = true;
                    tnow.Order = false;
                    Protity tn = new Protity() { Stx = tcomp.Stx, Sty = tcomp.Sty, Edx = tnow.Stx, Edy = tnow.Sty, Order = true, OrIdxs = new List<Protity>() { tcomp, tnow } };
                    tup[i] = tn;
                    break;
                }
            }
            if (idx > -1)
            {
                // Removing at idx leaves every earlier slot, including the one just replaced, at
                // its index.
                if(IsOrderS|IsOrderE) tup.RemoveAt(idx);
            }
            else if (!IsOrderS && !IsOrderE) tup.Add(tnow);
        }

        /// <summary>
        /// Returns single segments in drawing order, each with OrIdx into arr and Order true to
        /// draw start to end or false to draw reversed. The while loop empties tup, so a second
        /// call with no new adds returns an empty list.
        /// </summary>
        public List<Protity> TallyUp()
        {
            // Backward pass to retry exact joins for entries added before their neighbour existed.
            // Example: lines (0,0)-(10,0), (20,0)-(30,0), (10,0)-(20,0) leave tup as
            // [(0,0)-(20,0), (20,0)-(30,0)]. At i = 1 the second joins the first and is removed,
            // leaving one chain (0,0)-(30,0).
            for (int i = tup.Count - 1; i >= 0; i--)
                BaseAdd(tup[i], i);
            List<Protity> res = new List<Protity>();
            // Declared null first so the two lambdas can call each other recursively.
            Action<Protity, int> TallyUpS = null;
            Action<Protity, int> TallyUpE = null;
            // Grows the chain beyond tnow's start. idx is where the current chain begins in res;
            // earlier chains are finished, so Insert(idx) puts a piece at the chain's front and
            // Add puts it at the back.
            TallyUpS = (Protity tnow, int idx) =>
            {
                // Only points closer than 1 unit count; tempcmpmin keeps the nearest so far, and
                // the strict < keeps the earlier of equal candidates.
                float mindist = 1f, tempdist = 0f, tempcmpmin = mindist;
                Action minact = null;
                // The loop checks every remaining entry of tup.
                for (int i = 0; i < tup.Count; i++)
                {
                    // A per-iteration copy, so each stored action removes its own entry's index;
                    // removal waits until the scan ends, so that index is still valid.
                    int jdx = i;
                    Protity t = tup[jdx];
                    // t's start touches tnow's start, so t must run opposite to tnow, and the
                    // chain continues from t's end.
                    if (mindist > (tempdist = CatchPointDist(t.Stx, t.Sty, tnow.Stx, tnow.Sty)))
                    {
                        if (tempdist < tempcmpmin)
                        {
                            tempcmpmin = tempdist;
                            minact = () =>
                            {
                                t.Order = !tnow.Order;
                                // A forwards tnow has its start at the chain's front, so t goes
                                // before; a reversed one has its start at the back.
                                if (tnow.Order) res.Insert(idx, t);
                                else res.Add(t);
                                tup.RemoveAt(jdx);
                                TallyUpE(t, idx);
                            };
                        }

                    }
                    // t's end touches tnow's start, so t keeps tnow's direction and the chain
                    // continues from t's start; when both of t's ends qualify, this one wins only
                    // if strictly nearer.
                    if (mindist > (tempdist = CatchPointDist(t.Edx, t.Edy, tnow.Stx, tnow.Sty)))
                    {
                        if (tempdist < tempcmpmin)
                        {
                            tempcmpmin = tempdist;
                            minact = () =>
                            {
                                t.Order = tnow.Order;
                                if (tnow.Order) res.Insert(idx, t);
                                else res.Add(t);
                                tup.RemoveAt(jdx);
                                TallyUpS(t, idx);
                            };
                        }

                    }
                }
                // Only the nearest match is taken, and its action recurses until no remaining
                // entry lies within 1 unit.
                if (minact != null) minact();
            };
            // Mirror of TallyUpS at tnow's end: a forwards tnow puts followers at the back, a
            // reversed one puts them at the chain's front.
            TallyUpE = (Protity tnow, int idx) =>
            {
                float mindist = 1f, tempdist = 0f, tempcmpmin = mindist;
                Action minact = null;
                for (int i = 0; i < tup.Count; i++)
                {
                    int jdx = i;
                    Protity t = tup[jdx];
                    if (mindist > (tempdist = CatchPointDist(t.Stx, t.Sty, tnow.Edx, tnow.Edy)))
                    {
                        if (tempdist < tempcmpmin)
                        {
                            tempcmpmin = tempdist;
                            minact = () =>
                            {
                                t.Order = tnow.Order;
                                if (tnow.Order) res.Add(t);
                                else res.Insert(idx, t);
                                tup.RemoveAt(jdx);
                                TallyUpE(t, idx);
                            };
                        }
                    }
                    // Ends touching means t runs opposite to tnow, and the chain continues from
                    // t's start.
                    if (mindist > (tempdist = CatchPointDist(t.Edx, t.Edy, tnow.Edx, tnow.Edy)))
                    {
                        if (tempdist < tempcmpmin)
                        {
                            tempcmpmin = tempdist;
                            minact = () =>
                            {
                                t.Order = !tnow.Order;
                                if (tnow.Order) res.Add(t);
                                else res.Insert(idx, t);

                                tup.RemoveAt(jdx);
                                TallyUpS(t, idx);
                            };
                        }
                    }
                }
                if (minact != null) minact();
            };
            // Each pass seeds a new chain with the last remaining entry, grows it at both ends,
            // and repeats until every entry sits in res.
            while (tup.Count > 0)
            {
                Protity t = tup[tup.Count - 1];
                tup.RemoveAt(tup.Count - 1);
                int idx = res.Count;
                res.Add(t);
                TallyUpS(t, idx);
                TallyUpE(t, idx);
            }
            List<Protity> res2 = new List<Protity>();
            //从多点编组中还原出原始顺序的绘制方法集
            Action<List<Protity>, bool> run = null;
            // Expands nested groups into leaves. With order false the parts are visited last to
            // first and each part's Order is flipped. Example: a reversed group [A, B] of forward
            // leaves yields B then A, both marked reversed.
            run = (pls, order) =>
            {
                if (order)
                {
                    for (int i = 0; i < pls.Count; i++)
                    {
                        // Leaves keep their own Order here; a group passes its own Order down to
                        // its parts.
                        if (pls[i].OrIdxs == null) res2.Add(pls[i]);
                        else
                            run(pls[i].OrIdxs, pls[i].Order);
                    }
                }
                else
                {
                    for (int i = pls.Count - 1; i > -1; i--)
                    {
                        var ptemp = pls[i];
                        ptemp.Order = !ptemp.Order;
                        if (ptemp.OrIdxs == null) res2.Add(ptemp);
                        else
                            run(ptemp.OrIdxs, ptemp.Order);
                    }
                }
            };
            run(res, true);
            return res2;
        }

        /// <summary>
        /// Euclidean distance between the two points, with exact shortcuts when they share an x or
        /// a y value; TallyUp compares it against 1.
        /// </summary>
        float CatchPointDist(float targetPtX, float targetPtY, float mousePtX, float mousePtY)
        {
            if (targetPtX == mousePtX)
                return Math.Abs((targetPtY - mousePtY));
            else if (targetPtY == mousePtY)
                return Math.Abs((targetPtX - mousePtX));
            else
                return (float)Math.Sqrt(Math.Pow((double)(targetPtX - mousePtX), 2) + Math.Pow((double)(targetPtY - mousePtY), 2));
        }
    }
}
