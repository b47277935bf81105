/*
 * Counts how many rectangular boxes fit on a sheet and works out where their centre points go. 横排
 * and 竖排 count a plain grid, with the box as given or turned so its sides swap. 横竖排, 丁排 and the L
 * methods combine those grids, keep whichever holds more boxes, and fill the L-shaped area left
 * around a block taken at the sheet's corner. The 方案 methods lay two offset grids described by a
 * 方案, try dropping rows or columns, fill the leftover through an L method and keep the best
 * candidate. They return centre points keyed by string, and DoRotate90 turns points computed on a
 * swapped sheet back onto the real one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MathNet.Numerics.LinearAlgebra.Double;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// Stateless static helpers; every method takes paper and box sizes in the same unit, with
    /// optional gaps between boxes.
    /// </summary>
    public class NBaseSort
    {
        /// <summary>
        /// Grid with the box as given: boxW runs along paper width with spaceX between columns,
        /// boxH along paper height with spaceY between rows. One gap is added to the paper because
        /// n boxes need only n-1 gaps. Example: paper 100x50, box 30x20, gaps 5 gives columns
        /// floor(105/35)=3 and rows floor(55/25)=2, so 6 boxes.
        /// </summary>
        public static NRowsColmns 横排(double paperW, double paperH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            return new NRowsColmns()
            {
                Layout = Layout.横排
                ,
                RowCount = (int)Math.Floor((paperH + spaceY) / (boxH + spaceY))
                ,
                ColmnCount = (int)Math.Floor((paperW + spaceX) / (boxW + spaceX))
            };
        }

        /// <summary>
        /// Same count with the box turned: boxW now runs down the paper height with spaceX, and
        /// boxH across the width with spaceY. With the same example, rows are floor(55/35)=1 and
        /// columns floor(105/25)=4, so 4 boxes.
        /// </summary>
        public static NRowsColmns 竖排(double paperW, double paperH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            return new NRowsColmns()
            {
                Layout = Layout.竖排
                ,
                RowCount = (int)Math.Floor((paperH + spaceX) / (boxW + spaceX))
                ,
                ColmnCount = (int)Math.Floor((paperW + spaceY) / (boxH + spaceY))
            };
        }

        public static NRowsColmns 横竖排(double paperW, double paperH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            NRowsColmns hh = 横排(paperW, paperH, boxW, boxH, spaceX, spaceY);
            NRowsColmns hs = 竖排(paperW, paperH, boxW, boxH, spaceX, spaceY);
            // Keeps the larger grid; a tie returns the 横排 result because the comparison is strict.
            return hh.Count() < hs.Count() ? hs : hh;
        }

        /// <summary>
        /// Builds two candidates, each a main grid from the corner plus a grid of the other
        /// orientation in the leftover strip. The strip lies to the right or below depending on
        /// which box side is longer. A square box gets no second grid. The candidate with more
        /// boxes wins, the 横排-first one on a tie.
        /// </summary>
        public static 丁排结果 丁排(double paperW, double paperH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            //横排
            丁排结果 hh = new 丁排结果();
            // Offset and Units are filled in step, so Offset[i] is the top-left corner used for
            // Units[i].
            hh.Init();
            NRowsColmns h1 = 横排(paperW, paperH, boxW, boxH, spaceX, spaceY);
            if (h1.Count() > 0)
            {
                hh.Offset.Add(new Tuple<double, double>(0, 0));
                hh.Units.Add(h1);
            }
            // A wide box puts the leftover strip to the right of the columns. Example: paper
            // 100x50, box 30x20, no gaps gives 3 columns and offW1=90. The 10-wide strip then
            // takes no turned box, which needs 20.
            if (boxW > boxH)
            {
                double offW1 = 0;
                if (h1.Count() > 0)
                {
                    // Units[0] is h1 here because of the Count guard. The span is (columns-1)
                    // steps plus one box, plus one extra gap when spacing is positive so the strip
                    // stays apart.
                    offW1 = (hh.Units[0].ColmnCount - 1) * (boxW + spaceX) + boxW;
                    if (spaceX > 0) offW1 += spaceX;
                }
                // If h1 is empty, offW1 stays 0 and the turned grid gets the whole sheet at the
                // origin.
                NRowsColmns hs1 = 竖排(paperW - offW1, paperH, boxW, boxH, spaceX, spaceY);
                if (hs1.Count() > 0)
                {
                    hh.Offset.Add(new Tuple<double, double>(offW1, 0));
                    hh.Units.Add(hs1);
                }
            }
            else if (boxW < boxH)
            {
                // A tall box puts the leftover strip below the rows, measured the same way with
                // boxH and spaceY.
                double offH1 = 0;
                if (h1.Count() > 0)
                {
                    offH1 = (hh.Units[0].RowCount - 1) * (boxH + spaceY) + boxH;
                    if (spaceY > 0) offH1 += spaceY;
                }
                NRowsColmns hs1 = 竖排(paperW, paperH - offH1, boxW, boxH, spaceX, spaceY);
                if (hs1.Count() > 0)
                {
                    hh.Offset.Add(new Tuple<double, double>(0, offH1));
                    hh.Units.Add(hs1);
                }
            }
            //竖排
            丁排结果 hs = new 丁排结果();
            hs.Init();
            // The turned grid comes first here, so its rows run down the paper height with boxW
            // and spaceX per row.
            NRowsColmns s1 = 竖排(paperW, paperH, boxW, boxH, spaceX, spaceY);
            if (s1.Count() > 0)
            {
                hs.Offset.Add(new Tuple<double, double>(0, 0));
                hs.Units.Add(竖排(paperW, paperH, boxW, boxH, spaceX, spaceY));
            }
            if (boxW > boxH)
            {
                double offH1 = 0;
                if (s1.Count() > 0)
                {
                    // The height spanned by the turned rows uses boxW and spaceX, since that is
                    // the side lying along the paper height.
                    offH1 = (hs.Units[0].RowCount - 1) * (boxW + spaceX) + boxW;
                    if (spaceX > 0) offH1 += spaceX;
                }
                NRowsColmns hh1 = 横排(paperW, paperH - offH1, boxW, boxH, spaceX, spaceY);
                if (hh1.Count() > 0)
                {
                    hs.Offset.Add(new Tuple<double, double>(0, offH1));
                    hs.Units.Add(hh1);
                }
            }
            else if (boxW < boxH)
            {
                double offW1 = 0;
                if (s1.Count() > 0)
                {
                    // Turned columns lie along the paper width, each boxH wide with spaceY
                    // between.
                    offW1 = (hs.Units[0].ColmnCount - 1) * (boxH + spaceY) + boxH;
                    if (spaceY > 0) offW1 += spaceY;
                }
                NRowsColmns hh1 = 横排(paperW - offW1, paperH, boxW, boxH, spaceX, spaceY);
                if (hh1.Count() > 0)
                {
                    hs.Offset.Add(new Tuple<double, double>(offW1, 0));
                    hs.Units.Add(hh1);
                }
            }
            //取优
            return hh.Count() < hs.Count() ? hs : hh;
        }

        /// <summary>
        /// The sheet has an occupyW x occupyH block taken at its origin corner, and the remaining L
        /// area is split two ways. X uses a full-width band below the block plus a band right of
        /// the block that is occupyH tall. Y uses a full-height band right of the block plus a band
        /// below the block that is occupyW wide. Each band is filled with 横排, and X wins ties.
        /// </summary>
        public static L横竖排结果 L横排(double paperW, double paperH, double occupyW, double occupyH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            //X字型
            L横竖排结果 x;
            x.Style = LStyle.X;
            x.Unit1 = 横排(paperW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            x.Unit2 = 横排(paperW - occupyW, occupyH, boxW, boxH, spaceX, spaceY);
            //Y字型
            L横竖排结果 y;
            y.Style = LStyle.Y;
            y.Unit1 = 横排(paperW - occupyW, paperH, boxW, boxH, spaceX, spaceY);
            y.Unit2 = 横排(occupyW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            return x.Count() < y.Count() ? y : x;
        }

        /// <summary>
        /// Same two L splits as L横排, but each band is filled with 竖排.
        /// </summary>
        public static L横竖排结果 L竖排(double paperW, double paperH, double occupyW, double occupyH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            //X字型
            L横竖排结果 x;
            x.Style = LStyle.X;
            x.Unit1 = 竖排(paperW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            x.Unit2 = 竖排(paperW - occupyW, occupyH, boxW, boxH, spaceX, spaceY);
            //Y字型
            L横竖排结果 y;
            y.Style = LStyle.Y;
            y.Unit1 = 竖排(paperW - occupyW, paperH, boxW, boxH, spaceX, spaceY);
            y.Unit2 = 竖排(occupyW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            return x.Count() < y.Count() ? y : x;
        }

        /// <summary>
        /// Same two L splits, with each band taking whichever of 横排 or 竖排 fits more.
        /// </summary>
        public static L横竖排结果 L横竖排(double paperW, double paperH, double occupyW, double occupyH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            //X字型
            L横竖排结果 x;
            x.Style = LStyle.X;
            x.Unit1 = 横竖排(paperW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            x.Unit2 = 横竖排(paperW - occupyW, occupyH, boxW, boxH, spaceX, spaceY);
            //Y字型
            L横竖排结果 y;
            y.Style = LStyle.Y;
            y.Unit1 = 横竖排(paperW - occupyW, paperH, boxW, boxH, spaceX, spaceY);
            y.Unit2 = 横竖排(occupyW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            return x.Count() < y.Count() ? y : x;
        }

        /// <summary>
        /// Same two L splits with each band filled by 丁排. Each band's result gets the band's
        /// top-left corner through SetWordOffset before the pair is merged. The Y split (c) is
        /// returned only when its count is strictly larger.
        /// </summary>
        public static 丁排结果 L丁排(double paperW, double paperH, double occupyW, double occupyH, double boxW, double boxH, double spaceX = 0, double spaceY = 0)
        {
            丁排结果 a = 丁排(paperW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            a.SetWordOffset(0, occupyH);
            丁排结果 b = 丁排(paperW - occupyW, occupyH, boxW, boxH, spaceX, spaceY);
            b.SetWordOffset(occupyW, 0);
            a.Merge(b);
            丁排结果 c = 丁排(paperW - occupyW, paperH, boxW, boxH, spaceX, spaceY);
            c.SetWordOffset(occupyW, 0);
            丁排结果 d = 丁排(occupyW, paperH - occupyH, boxW, boxH, spaceX, spaceY);
            d.SetWordOffset(0, occupyH);
            c.Merge(d);
            return a.Count() < c.Count() ? c : a;
        }

        /// <summary>
        /// Lays two interlocking grids of the unturned box from the 方案 offsets x1, x2, y1, y2, then
        /// tries smaller counts to make room for an L-shaped 横排 fill. Returns centre points, with
        /// the first grid and the fill under "R0" and the second grid under original.T.
        /// </summary>
        public static Dictionary<string, List<PointF>> 方案横排(方案 original, double paperW, double paperH, double boxW, double boxH, double spaceX1 = 0, double spaceY1 = 0, double spaceX2 = 0, double spaceY2 = 0)
        {
            // Shift checks use the incoming 方案, before any spacing is applied. ShiftY runs before
            // ShiftX, and the result replaces original for the rest of the method.
            bool isShiftY = original.IsShiftY(boxH);
            bool isShiftX = original.IsShiftX(boxW);
            if (isShiftY) original = original.ShiftY(boxH);
            if (isShiftX) original = original.ShiftX(boxW);

            Dictionary<string, List<PointF>> dic = new Dictionary<string, List<PointF>>();
            // If the paper is smaller than one box on either side, an empty dictionary is
            // returned, with no key suffix even when shifted.
            if (paperW < boxW || paperH < boxH) return dic;

            double fixX0 = 0, fixXn = 0, fixY0 = 0, fixYn = 0, paperWn0 = 0, paperWnn = 0, paperHn0 = 0, paperHnn = 0, diffX = 0, diffY = 0;
            int countW0 = 0, countH0 = 0, countWn0 = 0, countHn0 = 0;

            // With U equal to "Y" (case-insensitive), the second grid is offset sideways by x1 and
            // starts boxH - y1 down.
            if (original.U.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
            {
                // x1 grows in size by spaceX1 while keeping its sign; x2, y1 and y2 shrink by
                // their gaps.
                if (original.x1 > 0) original.x1 += spaceX1;
                else if (original.x1 < 0) original.x1 -= spaceX1;
                original.x2 -= spaceX2;
                original.y1 -= spaceY1;
                original.y2 -= spaceY2;
                // A negative x1 puts the second grid to the left, so the first grid is pushed
                // right by -x1; a positive x1 pushes the second grid right instead.
                fixX0 = original.x1 >= 0 ? 0 : -original.x1;
                fixY0 = 0;
                fixXn = original.x1 <= 0 ? 0 : original.x1;
                fixYn = boxH - original.y1;
                // diffX and diffY serve as the gap between neighbours within each grid, so one
                // step is box plus diff.
                diffX = Math.Abs(original.x1) - original.x2;
                diffY = boxH - original.y1 - original.y2;
            }
            else
            {
                // The mirror case: the second grid is offset vertically by y1 and starts boxW - x1
                // across.
                if (original.y1 > 0) original.y1 += spaceY1;
                else if (original.y1 < 0) original.y1 -= spaceY1;
                original.y2 -= spaceY2;
                original.x1 -= spaceX1;
                original.x2 -= spaceX2;
                fixY0 = original.y1 >= 0 ? 0 : -original.y1;
                fixX0 = 0;
                fixYn = original.y1 <= 0 ? 0 : original.y1;
                fixXn = boxW - original.x1;
                diffY = Math.Abs(original.y1) - original.y2;
                diffX = boxW - original.x1 - original.x2;
            }

            paperWn0 = paperW - fixX0;
            paperWnn = paperW - fixXn;
            paperHn0 = paperH - fixY0;
            paperHnn = paperH - fixYn;

            // Same formula as 横排, with diff as the gap. The cast truncates toward zero. Example:
            // U="Y", box 30x20, x1=10, x2=0, y1=5, y2=0, paper 100x60 gives diffX=10 and diffY=15.
            // Counts are countW0=110/40=2, countWn0=100/40=2, countH0=75/35=2 and
            // countHn0=60/35=1.
            countW0 = (int)((paperWn0 + diffX) / (boxW + diffX));
            countH0 = (int)((paperHn0 + diffY) / (boxH + diffY));
            countWn0 = (int)((paperWnn + diffX) / (boxW + diffX));
            countHn0 = (int)((paperHnn + diffY) / (boxH + diffY));
            // Baseline without any L fill; the first action call replaces it regardless.
            int curMax = countW0 * countH0 + countWn0 * countHn0;
            // Centre of row i, column j. Example: j=1, boxW=30, sX=10, offX=10 gives
            // x=40+15+10=65.
            Func<int, int, double, double, double, double, List<PointF>> getPoints =
                (rowCount, colCount, sX, sY, offX, offY) =>
                {
                    List<PointF> pts = new List<PointF>();
                    for (int i = 0; i < rowCount; i++)
                    {
                        for (int j = 0; j < colCount; j++)
                        {
                            pts.Add(new PointF(
                                (float)((boxW + sX) * j + boxW / 2.0 + offX),
                                (float)((boxH + sY) * i + boxH / 2.0 + offY)
                                ));
                        }
                    }
                    return pts;
                };

            // Bounding extent of both grids for the given counts: offset plus (count-1) steps plus
            // one box, taking the larger of the two grids on each axis. With the example counts
            // (2,2,2,1), w0=70, wn=80, h0=55 and hn=35, giving (80,55).
            Func<int, int, int, int, Tuple<double, double>> occupyUnit = (countW0_, countWn0_, countH0_, countHn0_) =>
            {
                double w0 = (boxW + diffX) * (countW0_ - 1) + fixX0;
                double wn = (boxW + diffX) * (countWn0_ - 1) + fixXn;
                double h0 = (boxH + diffY) * (countH0_ - 1) + fixY0;
                double hn = (boxH + diffY) * (countHn0_ - 1) + fixYn;
                w0 += boxW;
                wn += boxW;
                h0 += boxH;
                hn += boxH;
                return new Tuple<double, double>(Math.Max(w0, wn), Math.Max(h0, hn));
            };

            // Makes the first candidate always accepted. Later ones must strictly exceed curMax,
            // so the earliest candidate wins ties.
            bool isFistFun = true;

            // Scores one set of counts: the grids' extent plus spaceX2 and spaceY2 becomes the
            // occupied corner, L横排 fills around it, and a higher total rebuilds dic.
            Action<int, int, int, int> action = (countW0_, countWn0_, countH0_, countHn0_) =>
            {
                Tuple<double, double> occupy = occupyUnit(countW0_, countWn0_, countH0_, countHn0_);
                double occupyW = occupy.Item1 + spaceX2;
                double occupyH = occupy.Item2 + spaceY2;
                // Clamping keeps paperW - occupyW and paperH - occupyH at zero or more for the L
                // bands.
                if (occupyW > paperW) occupyW = paperW;
                if (occupyH > paperH) occupyH = paperH;
                L横竖排结果 other = L横排(paperW, paperH, occupyW, occupyH, boxW, boxH, spaceX2, spaceY2);

                // The total is both grids' boxes plus the L fill count.
                if (isFistFun || curMax < countW0_ * countH0_ + countWn0_ * countHn0_ + other.Count())
                {
                    isFistFun = false;
                    curMax = countW0_ * countH0_ + countWn0_ * countHn0_ + other.Count();
                    dic.Clear();

                    List<PointF> pts0 = getPoints(countH0_, countW0_, diffX, diffY, fixX0, fixY0);
                    List<PointF> ptsn = getPoints(countHn0_, countWn0_, diffX, diffY, fixXn, fixYn);
                    // When the second grid's key T is "R0", its points share the first grid's
                    // list; otherwise they get their own key.
                    if (original.T == "R0") pts0.AddRange(ptsn);
                    else dic.Add(original.T, ptsn);

                    // The offsets match the bands of L横排. For X, Unit1 sits below the block at (0,
                    // occupyH) and Unit2 right of it at (occupyW, 0); Y swaps them.
                    if (other.Style == LStyle.X)
                    {
                        if (other.Unit1.Count() >= 1)
                        {
                            List<PointF> pts = getPoints(other.Unit1.RowCount, other.Unit1.ColmnCount, spaceX2, spaceY2, 0, occupyH);
                            pts0.AddRange(pts);
                        }
                        if (other.Unit2.Count() >= 1)
                        {
                            List<PointF> pts = getPoints(other.Unit2.RowCount, other.Unit2.ColmnCount, spaceX2, spaceY2, occupyW, 0);
                            pts0.AddRange(pts);
                        }
                    }
                    else if (other.Style == LStyle.Y)
                    {
                        if (other.Unit1.Count() >= 1)
                        {
                            List<PointF> pts = getPoints(other.Unit1.RowCount, other.Unit1.ColmnCount, spaceX2, spaceY2, occupyW, 0);
                            pts0.AddRange(pts);
                        }
                        if (other.Unit2.Count() >= 1)
                        {
                            List<PointF> pts = getPoints(other.Unit2.RowCount, other.Unit2.ColmnCount, spaceX2, spaceY2, 0, occupyH);
                            pts0.AddRange(pts);
                        }
                    }
                    // dic was cleared above, so it only ever holds the current best candidate.
                    dic.Add("R0", pts0);
                }
            };
            // Tries the full counts, then each count one less, then the four pairs that drop one
            // width count and one height count. Fewer rows or columns can free a larger L area
            // that holds more boxes.
            action(countW0, countWn0, countH0, countHn0);
            action(countW0 - 1, countWn0, countH0, countHn0);
            action(countW0, countWn0 - 1, countH0, countHn0);
            action(countW0, countWn0, countH0 - 1, countHn0);
            action(countW0, countWn0, countH0, countHn0 - 1);

            // Pairs with one width count and one height count reduced.
            action(countW0 - 1, countWn0, countH0 - 1, countHn0);
            action(countW0 - 1, countWn0, countH0, countHn0 - 1);

            action(countW0, countWn0 - 1, countH0 - 1, countHn0);
            action(countW0, countWn0 - 1, countH0, countHn0 - 1);

            // When shifted, every key gets "," plus the shifted 方案's T appended.
            if (isShiftY || isShiftX)
            {
                Dictionary<string, List<PointF>> other = new Dictionary<string, List<PointF>>();
                foreach (KeyValuePair<string, List<PointF>> item in dic)
                    other.Add(item.Key + "," + original.T, item.Value);
                return other;
            }

            return dic;
        }

        /// <summary>
        /// Runs 方案横排 with paper width and height swapped, then turns the points back onto the real
        /// sheet.
        /// </summary>
        public static Dictionary<string, List<PointF>> 方案竖排(方案 original, double paperW, double paperH, double boxW, double boxH, double spaceX1 = 0, double spaceY1 = 0, double spaceX2 = 0, double spaceY2 = 0)
        {
            Dictionary<string, List<PointF>> dic = 方案横排(original, paperH, paperW, boxW, boxH, spaceX1, spaceY1, spaceX2, spaceY2);
            return DoRotate90(paperW, paperH, dic);
        }

        /// <summary>
        /// Rotates each point list as homogeneous rows [x, y, 1] and rebuilds the keys.
        /// </summary>
        static Dictionary<string, List<PointF>> DoRotate90(double paperW, double paperH, Dictionary<string, List<PointF>> dic)
        {
            Dictionary<string, List<PointF>> other = new Dictionary<string, List<PointF>>();
            foreach (KeyValuePair<string, List<PointF>> item in dic)
            {
                // The key with ",90" appended is passed through StringEx.ToTransformType and
                // ToStringEx.
                string key = StringEx.ToTransformType(item.Key + ",90").ToStringEx();
                List<PointF> pts = item.Value;

                // Empty lists are dropped, so the result can have fewer keys than the input.
                if (pts.Count == 0) continue;
                //强转90度
                DenseMatrix ptsM = new DenseMatrix(pts.Count, 3);
                for (int i = 0; i < pts.Count; i++)
                {
                    ptsM[i, 0] = pts[i].X;
                    ptsM[i, 1] = pts[i].Y;
                    ptsM[i, 2] = 1;
                }
                // ExRotate gets the centre (paperW/2, paperH/2) and -90, then ExOffset gets
                // -(paperW-paperH)/2 on both axes. For a square sheet the offset is zero.
                DenseMatrix ptsMOther = ExMarix.ExOffset(
                    ExMarix.ExRotate(ptsM, paperW / 2, paperH / 2, -90), -(paperW - paperH) / 2, -(paperW - paperH) / 2);
                List<PointF> ptsOther = new List<PointF>();
                for (int i = 0; i < ptsMOther.RowCount; i++)
                    ptsOther.Add(new PointF((float)ptsMOther[i, 0], (float)ptsMOther[i, 1]));
                other.Add(key, ptsOther);
            }
            return other;
        }

        /// <summary>
        /// Builds four candidates: hh (方案横排), ss (方案竖排), hs (方案混排Sub on the sheet as given) and sh
        /// (方案混排Sub on the swapped sheet). It returns whichever holds the most points.
        /// </summary>
        public static Dictionary<string, List<PointF>> 方案混排(方案 original, double paperW, double paperH, double boxW, double boxH, double spaceX1 = 0, double spaceY1 = 0, double spaceX2 = 0, double spaceY2 = 0)
        {
            Dictionary<string, List<PointF>> hh = 方案横排(original, paperW, paperH, boxW, boxH, spaceX1, spaceY1, spaceX2, spaceY2);
            Dictionary<string, List<PointF>> ss = 方案竖排(original, paperW, paperH, boxW, boxH, spaceX1, spaceY1, spaceX2, spaceY2);

            // hh and ss already apply the shift inside 方案横排; 方案混排Sub does not, so it is applied
            // here before those calls.
            bool isShiftY = original.IsShiftY(boxH);
            bool isShiftX = original.IsShiftX(boxW);
            if (isShiftY) original = original.ShiftY(boxH);
            if (isShiftX) original = original.ShiftX(boxW);
            Dictionary<string, List<PointF>> hs = 方案混排Sub(original, paperW, paperH, boxW, boxH, spaceX1, spaceY1, spaceX2, spaceY2);
            Dictionary<string, List<PointF>> sh = 方案混排Sub(original, paperH, paperW, boxW, boxH, spaceX1, spaceY1, spaceX2, spaceY2);

            int hsCount = 0, shCount = 0, hhCount = 0, ssCount = 0;
            foreach (KeyValuePair<string, List<PointF>> item in hs) hsCount += item.Value.Count;
            foreach (KeyValuePair<string, List<PointF>> item in sh) shCount += item.Value.Count;
            foreach (KeyValuePair<string, List<PointF>> item in hh) hhCount += item.Value.Count;
            foreach (KeyValuePair<string, List<PointF>> item in ss) ssCount += item.Value.Count;

            // Ties go to hh, then ss, then hs over sh. sh was computed on the swapped sheet, so it
            // is rotated back.
            int maxValue = new int[] { hsCount, shCount, hhCount, ssCount }.Max();
            if (maxValue == hhCount) return hh;
            else if (maxValue == ssCount) return ss;
            Dictionary<string, List<PointF>> dic = hsCount >= shCount ? hs : DoRotate90(paperW, paperH, sh);

            // The suffix is added only on the hs/sh path, because hh and ss already carry it.
            if (isShiftY || isShiftX)
            {
                Dictionary<string, List<PointF>> other = new Dictionary<string, List<PointF>>();
                foreach (KeyValuePair<string, List<PointF>> item in dic)
                    other.Add(item.Key + "," + original.T, item.Value);
                return other;
            }
            return dic;
        }

        /// <summary>
        /// Same two-grid layout as 方案横排, but the leftover is filled by L丁排, which mixes
        /// orientations, and turned boxes go under "R90". Every combination of the four counts
        /// reduced by 0 or 1 is tried. No shift is applied here.
        /// </summary>
        public static Dictionary<string, List<PointF>> 方案混排Sub(方案 original, double paperW, double paperH, double boxW, double boxH, double spaceX1 = 0, double spaceY1 = 0, double spaceX2 = 0, double spaceY2 = 0)
        {
            Dictionary<string, List<PointF>> dic = new Dictionary<string, List<PointF>>();
            // The fit check allows a turned box by comparing longer sides together and shorter
            // sides together.
            if (Math.Max(paperW, paperH) < Math.Max(boxW, boxH) || Math.Min(paperW, paperH) < Math.Min(boxW, boxH)) return dic;

            double fixX0 = 0, fixXn = 0, fixY0 = 0, fixYn = 0, paperWn0 = 0, paperWnn = 0, paperHn0 = 0, paperHnn = 0, diffX = 0, diffY = 0;
            int countW0 = 0, countH0 = 0, countWn0 = 0, countHn0 = 0;

            if (original.U.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
            {
                if (original.x1 > 0) original.x1 += spaceX1;
                else if (original.x1 < 0) original.x1 -= spaceX1;
                original.x2 -= spaceX2;
                original.y1 -= spaceY1;
                original.y2 -= spaceY2;
                fixX0 = original.x1 >= 0 ? 0 : -original.x1;
                fixY0 = 0;
                fixXn = original.x1 <= 0 ? 0 : original.x1;
                fixYn = boxH - original.y1;
                diffX = Math.Abs(original.x1) - original.x2;
                diffY = boxH - original.y1 - original.y2;
            }
            else
            {
                if (original.y1 > 0) original.y1 += spaceY1;
                else if (original.y1 < 0) original.y1 -= spaceY1;
                original.y2 -= spaceY2;
                original.x1 -= spaceX1;
                original.x2 -= spaceX2;
                fixY0 = original.y1 >= 0 ? 0 : -original.y1;
                fixX0 = 0;
                fixYn = original.y1 <= 0 ? 0 : original.y1;
                fixXn = boxW - original.x1;
                diffY = Math.Abs(original.y1) - original.y2;
                diffX = boxW - original.x1 - original.x2;
            }

            paperWn0 = paperW - fixX0;
            paperWnn = paperW - fixXn;
            paperHn0 = paperH - fixY0;
            paperHnn = paperH - fixYn;

            countW0 = (int)((paperWn0 + diffX) / (boxW + diffX));
            countH0 = (int)((paperHn0 + diffY) / (boxH + diffY));
            countWn0 = (int)((paperWnn + diffX) / (boxW + diffX));
            countHn0 = (int)((paperHnn + diffY) / (boxH + diffY));
            int curMax = countW0 * countH0 + countWn0 * countHn0;
            // For 横排 the box is placed as given; otherwise boxH runs along x with sY and boxW
            // along y with sX.
            Func<Layout, int, int, double, double, double, double, List<PointF>> getPoints =
                (layout, rowCount, colCount, sX, sY, offX, offY) =>
                {
                    List<PointF> pts = new List<PointF>();
                    for (int i = 0; i < rowCount; i++)
                    {
                        for (int j = 0; j < colCount; j++)
                        {
                            if (layout == Layout.横排)
                                pts.Add(new PointF(
                                    (float)((boxW + sX) * j + boxW / 2.0 + offX),
                                    (float)((boxH + sY) * i + boxH / 2.0 + offY)
                                    ));
                            else
                                pts.Add(new PointF(
                                    (float)((boxH + sY) * j + boxH / 2.0 + offX),
                                    (float)((boxW + sX) * i + boxW / 2.0 + offY)
                                    ));
                        }
                    }
                    return pts;
                };

            Func<int, int, int, int, Tuple<double, double>> occupyUnit = (countW0_, countWn0_, countH0_, countHn0_) =>
            {
                double w0 = (boxW + diffX) * (countW0_ - 1) + fixX0;
                double wn = (boxW + diffX) * (countWn0_ - 1) + fixXn;
                double h0 = (boxH + diffY) * (countH0_ - 1) + fixY0;
                double hn = (boxH + diffY) * (countHn0_ - 1) + fixYn;
                w0 += boxW;
                wn += boxW;
                h0 += boxH;
                hn += boxH;
                return new Tuple<double, double>(Math.Max(w0, wn), Math.Max(h0, hn));
            };

            bool isFistFun = true;

            Action<int, int, int, int> action = (countW0_, countWn0_, countH0_, countHn0_) =>
            {
                // Skips candidates where a count went below zero, such as 0 minus 1.
                if (countW0_ < 0 || countWn0_ < 0 || countH0_ < 0 || countHn0_ < 0) return;
                Tuple<double, double> occupy = occupyUnit(countW0_, countWn0_, countH0_, countHn0_);
                double occupyW = occupy.Item1 + spaceX2;
                double occupyH = occupy.Item2 + spaceY2;
                if (occupyW > paperW) occupyW = paperW;
                if (occupyH > paperH) occupyH = paperH;
                // L丁排 fills the L-shaped area around the occupied block.
                丁排结果 other = L丁排(paperW, paperH, occupyW, occupyH, boxW, boxH, spaceX2, spaceY2);

                if (isFistFun || curMax < countW0_ * countH0_ + countWn0_ * countHn0_ + other.Count())
                {
                    isFistFun = false;
                    curMax = countW0_ * countH0_ + countWn0_ * countHn0_ + other.Count();
                    dic.Clear();

                    List<PointF> pts0 = getPoints(Layout.横排, countH0_, countW0_, diffX, diffY, fixX0, fixY0);
                    List<PointF> ptsn = getPoints(Layout.横排, countHn0_, countWn0_, diffX, diffY, fixXn, fixYn);
                    // AddItems stores pts0 itself when "R0" is new, so points appended to pts0
                    // later still land in dic["R0"]. If T is "R0", ptsn is appended into pts0
                    // instead.
                    AddItems(dic, "R0", pts0);
                    AddItems(dic, original.T, ptsn);
                    if (other.Count() > 0)
                    {
                        DenseMatrix ptsMerge = other.GetPoints(boxW, boxH, spaceX2, spaceY2);
                        List<PointF> pts90 = new List<PointF>();
                        for (int i = 0; i < ptsMerge.RowCount; i++)
                        {
                            // Column 2 of GetPoints marks orientation: 0 joins "R0", 1 is gathered
                            // for "R90", and any other value is not added.
                            if (ptsMerge[i, 2] == 0) pts0.Add(new PointF((float)ptsMerge[i, 0], (float)ptsMerge[i, 1]));
                            else if (ptsMerge[i, 2] == 1) pts90.Add(new PointF((float)ptsMerge[i, 0], (float)ptsMerge[i, 1]));
                        }
                        if (pts90.Count > 0)
                            AddItems(dic, "R90", pts90);
                    }
                }
            };
            // The sixteen calls cover every combination of reducing countW0, countWn0, countH0 and
            // countHn0 by 0 or 1.
            action(countW0, countWn0, countH0, countHn0);
            action(countW0 - 1, countWn0, countH0, countHn0);
            action(countW0, countWn0 - 1, countH0, countHn0);
            action(countW0, countWn0, countH0 - 1, countHn0);
            action(countW0, countWn0, countH0, countHn0 - 1);

            action(countW0 - 1, countWn0, countH0 - 1, countHn0);
            action(countW0 - 1, countWn0, countH0, countHn0 - 1);

            action(countW0, countWn0 - 1, countH0 - 1, countHn0);
            action(countW0, countWn0 - 1, countH0, countHn0 - 1);

            action(countW0 - 1, countWn0 - 1, countH0, countHn0);
            action(countW0 - 1, countWn0 - 1, countH0 - 1, countHn0);
            action(countW0 - 1, countWn0 - 1, countH0, countHn0 - 1);

            action(countW0, countWn0, countH0 - 1, countHn0 - 1);
            action(countW0 - 1, countWn0, countH0 - 1, countHn0 - 1);
            action(countW0, countWn0 - 1, countH0 - 1, countHn0 - 1);
            action(countW0 - 1, countWn0 - 1, countH0 - 1, countHn0 - 1);

            return dic;
        }

        /// <summary>
        /// Appends to an existing list, or stores the given list object itself, so later changes to
        /// that list appear in dic.
        /// </summary>
        static void AddItems(Dictionary<string, List<PointF>> dic, string key, List<PointF> value)
        {
            if (dic.ContainsKey(key)) dic[key].AddRange(value);
            else dic.Add(key, value);
        }
    }


    /// <summary>
    /// Result of one grid count; Layout records which primitive built it.
    /// </summary>
    public struct NRowsColmns
    {
        public Layout Layout;
        public int RowCount;
        public int ColmnCount;
        /// <summary>
        /// Number of boxes in the grid: rows times columns.
        /// </summary>
        public int Count()
        {
            return RowCount * ColmnCount;
        }
    }

    /// <summary>
    /// An L split into two bands; Style records whether the X or Y split was used.
    /// </summary>
    public struct L横竖排结果
    {
        public LStyle Style;
        public NRowsColmns Unit1;
        public NRowsColmns Unit2;

        /// <summary>
        /// Total boxes across both bands.
        /// </summary>
        public int Count()
        {
            return Unit1.Count() + Unit2.Count();
        }
    }

}
