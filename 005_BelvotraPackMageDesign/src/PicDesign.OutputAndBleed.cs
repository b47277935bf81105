/*
 * Connects the PictureBox-based design surface to outside consumers: it records view points,
 * exports the first outer contour as a point/tag string, rebuilds parts from such a point list,
 * builds offset frames around the outer-frame parts, and turns picked lines into curve pieces.
 * Output4Tcc walks the contour in order and keeps a running pen position (opx, opy). Each part is
 * written in whichever direction continues from that position, so the output is one connected
 * path. Arcs are cut into pieces of roughly 90 degrees or less and each piece is turned into a
 * cubic Bezier by CircleToCurve. GoBleeding and quxian both serialize every non-degenerate
 * OuterFrame part into a text path and hand it to GetRound, then add the resulting segments as new
 * parts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.Resolution;
using Belvotra.Packmage.Blood;
namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        #region 视点窗口

        /// <summary>
        /// Replaces the stored view points with the given points, each shifted by _ToOrg, then
        /// requests a repaint so the new points are drawn.
        /// </summary>
        public void ViewPoints(List<PointF> pts)
        {
            _viewPoints.Clear();
            // Subtracting _ToOrg moves each point into the control's own origin. For example,
            // (50,40) with _ToOrg (10,10) is stored as (40,30).
            foreach (var pp in pts)
                _viewPoints.Add(new PointF(pp.X - _ToOrg.X, pp.Y-_ToOrg.Y));
            Invalidate();

        }
        #endregion

        #region 输出图片
        /// <summary>
        /// Returns {"pts":[...],"ptsDic":[...]} for the first outer contour. pts is a flat list of
        /// coordinates. ptsDic holds one tag per coordinate pair: 1 for the starting move and 2,2,1
        /// for each segment's two control points and end point. A single line from (0,0) to (10,0)
        /// gives pts [0,0,0,0,10,0,10,0] and ptsDic [1,2,2,1].
        /// </summary>
        public string Output4Tcc()
        {
            var pts = new StringBuilder("[");
            var ptsDic = new StringBuilder("[");

            var pfc = new PickFaceClass();

            // Only lst[0], the first list returned, is exported. Any further contours in lst are
            // ignored.
            var lst = pfc.GetOuterPartsList(_partsList);


            // An empty result, or an empty first contour, returns an empty string instead of a
            // JSON-like text.
            if (lst.Length == 0 || lst[0].Count == 0)
                return "";

            // opx/opy is the current pen position, always rounded to two decimals. Each part case
            // compares its endpoints with it to decide the walking direction, then moves it to
            // where that part ended.
            double opx, opy;

            var obj = default(Parts);
            opx = 0;
            opy = 0;
            // Writes a straight segment as a degenerate cubic: the first control point is the
            // start and the second control point repeats the end. The lambda captures opx/opy by
            // reference, so callers pass the current values, and the lambda does not move the pen
            // itself.
            var line = new Action<double, double, PointF>((stx, sty, ep) =>
            {
                var ex = ep.X;
                var ey = ep.Y;

                var roundex = Math.Round(ex, 2);
                var roundey = Math.Round(ey, 2);


                // Only the end point is rounded here, because callers pass the start as opx/opy,
                // which is already rounded.
                pts.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},", stx, sty, roundex, roundey, roundex, roundey);
                ptsDic.Append("2,2,1,");
            });

            // Writes one cubic segment with its two control points and end point, all rounded to
            // two decimals.
            var bez = new Action<PointF, PointF, PointF>((c1, c2, ep) =>
            {
                pts.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},", Math.Round(c1.X, 2), Math.Round(c1.Y, 2),
                    Math.Round(c2.X, 2), Math.Round(c2.Y, 2), Math.Round(ep.X, 2), Math.Round(ep.Y, 2));
                ptsDic.Append("2,2,1,");
            });


            // Writes an arc from st to ed around ct with radius r as one or more Bezier pieces,
            // adding a bridging line first when needed. Returns the last point written, which the
            // caller rounds into the pen position. Nothing is written when r is 0 or the computed
            // sweep is 0; in both cases st comes back.
            var arc = new Func<PointF, PointF, PointF, float, PointF>((st, ed, ct, r) =>
            {
                // A zero radius would give a degenerate rectangle for CircleToCurve, so the start
                // point is returned and nothing is written.
                if (r == 0)
                return st;


                var sa = 0f;
                var sw = 0f;

                //调整CAD起始角度
                sa = UiMath.PointAngle(ct, ed);

                //计算弧度
                if (st.X == ed.X && st.Y == ed.Y)
                {
                    sw = 360f;
                }
                else
                {
                    // The sweep runs from the start angle up to the end angle and wraps through
                    // 360 when needed. For example, start 300 and end 30 give 30 + 360 - 300 = 90
                    // degrees.
                    var arca2 = UiMath.PointAngle(ct, st);
                    if (sa > arca2)
                        sw = sa - arca2;
                    else
                        sw = sa + 360 - arca2;
                }

                //调整起始角度，顺时针变逆时针
                sa = 360f - sa;


                // A zero sweep means the start and end angles coincide even though the points
                // differ, so the arc is dropped.
                if (sw == 0)
                return st;



                var sb = new StringBuilder();

                PointF[] retPt = null;

                PointF[] actPt = null;

                PointF retLptp = st;
                // Sweeps above 91 degrees are cut into equal pieces so that each cubic covers a
                // small angle. Sweeps up to 91 degrees use a single curve.
                if (sw > 91)
                {
                    // For example, sw = 200 gives pcs = 200/90 + 1 = 3 and sps = 200/3 = 66. The
                    // pieces start at sa, sa+66 and sa+132, and the last one takes the remainder,
                    // 200 - 132 = 68, so the full sweep is covered.
                    var pcs = (int)sw / 90+1;
                    var sps = (int)sw / pcs;


                    // CircleToCurve input: the bounding square's top-left corner, its size (2r by
                    // 2r), and (start angle, sweep) in degrees. Only the third entry changes from
                    // piece to piece.
                    actPt = new[]{new PointF(ct.X-r,ct.Y-r),new PointF(r*2,r*2),new PointF(sa,sw)};


                    var roundex = Math.Round(ed.X, 2);
                    var roundey = Math.Round(ed.Y, 2);
                    // If the pen sits at the arc's end point ed, the pieces are emitted in
                    // ascending angle order with their points as returned. Otherwise they are
                    // emitted in descending order with each piece's points reversed.
                    if (Math.Abs( opx - roundex)<=0.01&&Math.Abs( opy - roundey)<=0.01)
                    {
                        for (int m = 0; m < pcs; m++)
                        {
                            //bez数据组
                            actPt[2].X = sa + sps*m;

                            if (m == pcs - 1)
                                actPt[2].Y = sw - sps*m;
                            else
                                actPt[2].Y = sps;

                            // retPt holds four points: retPt[0] and retPt[3] come from the outer
                            // entries and retPt[1], retPt[2] are the two control handles.
                            retPt = CircleToCurve(actPt);

                            //判断起点
                            if (m==0&&!StaticClasses.Equals2(ed, retPt[0],0.0001f))
                            {
                                // Only the first piece can need a bridge. When its retPt[0] is
                                // farther than 0.0001 from ed, a straight segment from the pen to
                                // retPt[0] is written first.
                                line(opx, opy,retPt[0]);

                            }

                            bez(retPt[1], retPt[2], retPt[3]);

                            // Tracks the last written point so the caller can move the pen there
                            // after the loop.
                            retLptp = retPt[3];
                        }
                    }
                    else
                    {
                        // Reverse walk: starts with the last piece (m = pcs - 1), which takes the
                        // remainder sweep.
                        for (int m = pcs-1; m >=0; m--)
                        {
                            //bez数据组
                            actPt[2].X = sa + sps*m;

                            if (m == pcs - 1)
                                actPt[2].Y = sw - sps*m;
                            else
                                actPt[2].Y = sps;

                            retPt = CircleToCurve(actPt);

                            //判断起点
                            if (m == pcs - 1 && !StaticClasses.Equals2(st, retPt[3], 0.0001f))
                            {
                                // The bridge is checked against st on the first emitted piece,
                                // here the last one in angle order, using its retPt[3].
                                line(opx, opy, retPt[3]);

                            }

                            // Control points and end point are swapped (retPt[2], retPt[1],
                            // retPt[0]) so the curve is traced backwards.
                            bez(retPt[2], retPt[1], retPt[0]);

                            retLptp = retPt[0];
                        }
                    }

                }
                else
                {
                    // Single-piece case for sweeps of 91 degrees or less, using the same square
                    // and angles as the multi-piece case.
                    actPt = new[]{new PointF(ct.X-r,ct.Y-r),new PointF(r*2,r*2),new PointF(sa,sw)};


                    retPt = CircleToCurve(actPt);


                    var roundex = Math.Round(ed.X, 2);
                    var roundey = Math.Round(ed.Y, 2);
                    // Same direction rule as the multi-piece case: matching ed within 0.01 writes
                    // the curve forward, anything else writes it reversed.
                    if (Math.Abs(opx - roundex) <= 0.01 && Math.Abs(opy - roundey) <= 0.01)
                    {
                        //判断起点
                        if (!StaticClasses.Equals2(ed, retPt[0], 0.0001f))
                        {
                            line(opx, opy, retPt[0]);
                        }
                        bez(retPt[1], retPt[2], retPt[3]);

                        retLptp = retPt[3];
                    }
                    else
                    {
                        //判断起点
                        if (!StaticClasses.Equals2(st, retPt[3], 0.0001f))
                        {
                            line(opx, opy, retPt[3]);
                        }
                        bez(retPt[2], retPt[1], retPt[0]);

                        retLptp = retPt[0];
                    }
                    
                }
                // The caller rounds this point into opx/opy. When nothing was written, this is st.
                return retLptp;
            });

            PointF retPt1;
            
            // The path starts at the first part's Stp, and the leading move point is tagged 1.
            var mnd = lst[0][0];

            opx =Math.Round( mnd.Stp.X,2);
            opy = Math.Round(mnd.Stp.Y,2);

            pts.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},",opx,opy);
            ptsDic.Append("1,");


            // Each part is written so that it continues from opx/opy. Matches use a tolerance of
            // 0.01 after rounding to two decimals.
            for (int n= 0; n < lst[0].Count;n++)
            {
                obj = lst[0][n];
                switch (obj.PartsKind)
                {
                    case Kind.Line:

                        var eXend = Math.Round(obj.Edp.X,2);
                        var eYend = Math.Round(obj.Edp.Y,2);


                        // If the line's end already equals the pen position, the line is walked
                        // backwards, so its start becomes the target.
                        if (Math.Abs(opx - eXend) <= 0.01 && Math.Abs(opy - eYend) <= 0.01)
                        {
                            eXend = Math.Round(obj.Stp.X, 2);
                            eYend = Math.Round(obj.Stp.Y,2);
                        }
                        pts.AppendFormat(
                            CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},",opx,opy, eXend,eYend,
                            eXend, eYend);
                        ptsDic.Append("2,2,1,");

                        opx = eXend;
                        opy = eYend;
                        break;
                    case Kind.Arc:
                        // Arcs with zero radius, or whose start and end lie within 0.001 of each
                        // other, are skipped. Nothing is written and the pen does not move.
                        if (obj.R == 0 ||StaticClasses.Equals2(obj.Stp, obj.Edp, 0.001f))
                            break;

                        var ov = arc(obj.Stp, obj.Edp, obj.Ctp, obj.R);

                        opx = Math.Round( ov.X,2);
                        opy = Math.Round(ov.Y, 2);
                        break;
                    // Points[0] and Points[1] are indexed directly, so a polyline needs at least
                    // two points here.
                    case Kind.Polyline:

                        var dxdx = Math.Round( obj.Points[0].X,2);
                        var dydy = Math.Round(obj.Points[0].Y,2);

                        // Forward walk when the pen is on the first point: one segment per
                        // consecutive pair, ending on the last point.
                        if (Math.Abs(opx - dxdx) <= 0.01 && Math.Abs(opy - dydy) <= 0.01)
                        {
                            var lastX = Math.Round(obj.Points[1].X,2);
                            var lastY = Math.Round(obj.Points[1].Y,2);
                            pts.AppendFormat(
                            CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},", dxdx, dydy, lastX,lastY,
                            lastX, lastY);
                            ptsDic.Append("2,2,1,");

                            for (int z = 2; z < obj.Points.Length; z++)
                            {
                                dxdx = lastX;
                                dydy = lastY;
                                lastX = Math.Round(obj.Points[z].X,2);
                                lastY = Math.Round(obj.Points[z].Y,2);
                                pts.AppendFormat(
                                CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},", dxdx, dydy, lastX, lastY,
                                lastX, lastY);
                                ptsDic.Append("2,2,1,");
                            }


                            opx = lastX;
                            opy = lastY;
                        }
                        else
                        {
                            // Reverse walk: the first segment runs from the pen to the
                            // second-to-last point, then continues down to Points[0]. This treats
                            // the pen as sitting on the last point.
                            var rX = Math.Round(obj.Points[obj.Points.Length - 2].X, 2);
                            var rY = Math.Round(obj.Points[obj.Points.Length - 2].Y,2);
                            pts.AppendFormat(
                            CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},", opx, opy, rX, rY,
                           rX, rY);
                            ptsDic.Append("2,2,1,");

                                for (int z = obj.Points.Length - 3; z >= 0; z--)
                                {
                                    dxdx = rX;
                                    dydy = rY;
                                    rX = Math.Round(obj.Points[z].X,2);
                                    rY = Math.Round(obj.Points[z].Y,2);
                                    pts.AppendFormat(
                                    CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},", dxdx, dydy, rX, rY,
                                    rX, rY);
                                    ptsDic.Append("2,2,1,");
                                }
                            
                            

                            opx = rX;
                            opy = rY;
                        }
                        break;
                    // A Bezier part is written forward when the pen matches Stp within 0.01.
                    // Otherwise C2 and C1 are swapped and the curve is written ending at Stp.
                    case Kind.Bezier:
                        var ox = Math.Round(obj.Stp.X,2);
                        var oy = Math.Round(obj.Stp.Y,2);
                        if (Math.Abs(opx - ox) <= 0.01 && Math.Abs(opy - oy) <= 0.01)
                        {
                            bez(obj.C1, obj.C2, obj.Edp);
                            opx = Math.Round(obj.Edp.X,2);
                            opy = Math.Round(obj.Edp.Y,2);
                        }
                        else
                        {
                            bez(obj.C2, obj.C1, obj.Stp);
                            opx = ox;
                            opy = oy;
                        }
                        
                        break;
                    // BPoints is read in groups of four (start, control, control, end). For
                    // example, with eight points the forward walk writes (1,2,3) then (5,6,7), and
                    // the reverse walk writes (6,5,4) then (2,1,0).
                    case Kind.Spiline:
                        var xxc = Math.Round(obj.Stp.X, 2);
                        var yy = Math.Round(obj.Stp.Y, 2);
                        // If BPoints holds fewer than four points, no curve is written and the pen
                        // is set to Stp.
                        retPt1 = obj.Stp;
                        if (Math.Abs(opx - xxc) <= 0.01 && Math.Abs(opy - yy) <= 0.01)
                        {
                            for (int k = 3; k < obj.BPoints.Length; k += 4)
                            {
                                
                                bez(obj.BPoints[k - 2], obj.BPoints[k - 1], obj.BPoints[k]);

                                retPt1 = obj.BPoints[k];
                            }
                        }
                        else
                        {
                            for (int l = obj.BPoints.Length - 4; l >= 0; l -= 4)
                            {
                                bez(obj.BPoints[l + 2], obj.BPoints[l + 1], obj.BPoints[l]);

                                retPt1 = obj.BPoints[l];

                            }
                        }

                        opx = Math.Round(retPt1.X, 2);
                        opy = Math.Round(retPt1.Y, 2);
                        break;

                }
            }



            // The move point always adds a trailing comma, so both builders end in a comma that is
            // removed here before closing.
            pts.Remove(pts.Length - 1, 1);
            pts.Append("]");

            ptsDic.Remove(ptsDic.Length - 1, 1);
            ptsDic.Append("]");


            // In this interpolated verbatim string, the doubled braces become literal braces and
            // the doubled quotes become quote characters.
            return $@"{{""pts"":{pts},""ptsDic"":{ptsDic}}}";
        }

        /// <summary>
        /// 圆变bez四点
        /// </summary>
        /// <param name="circle"></param>
        /// <returns></returns>
        PointF[] CircleToCurve(PointF[] circle)
        {
            // Turns an elliptical arc into a cubic Bezier. circle[0] is the bounding box's
            // top-left corner, circle[1] is its width and height, and circle[2] is the start angle
            // and sweep in degrees. The method computes the point at the start angle and a handle
            // there, then a handle at start plus sweep.
            var pi = Math.PI;
            var bezier = new PointF[4];

            //计算角度弧度
            var radians = 0.0;
            // The angle used is 360 minus the given start angle, brought into range. Start 400
            // gives -40 + 360 = 320 degrees, and start -30 gives 30 degrees.
            if ((360 - circle[2].X) < 0)
                radians = Angle.ConvertToRadian(360 - circle[2].X + 360);
            else if ((360 - circle[2].X) > 360)
                radians = Angle.ConvertToRadian(-circle[2].X);
            else
                radians = Angle.ConvertToRadian(360 - circle[2].X);


         
            // Handle length (4/3)·tan(sweep/4)·radius, with the radius taken as half the width.
            // For a 90-degree sweep this is about 0.5523 times the radius.
            var k = (4.0 / 3.0) * Math.Tan(Angle.ConvertToRadian(circle[2].Y / 4)) * circle[1].X / 2;

            //中点坐标
            double centerX;
            double centerY;

            //切点坐标
            double controX;
            double controY;

            //切点合坐标
            double end2X = 0;
            double end2Y = 0;

            //切点斜率
            double bl = 0;

            //切点横坐标2
            double ctx = 0;
            double cty = 0;

            // Point on the ellipse at the angle. Y is subtracted because screen y grows downward.
            centerX = circle[0].X + circle[1].X / 2 + Math.Cos(radians)*circle[1].X / 2;
            centerY = circle[0].Y + circle[1].Y / 2 - Math.Sin(radians)*circle[1].Y / 2;

            //切点斜率
            bl = -Math.Sin(radians) * circle[1].Y / 2 / (Math.Cos(radians)*circle[1].X / 2);


            // When the angle sits on an axis, bl is zero or undefined, so the handle is set
            // straight along x or y. This tolerant chain runs first, and the exact-equality chain
            // below runs afterwards.
            if (Math.Abs(radians) < 0.0001f && Math.Abs(radians) > -0.0001f || Math.Abs(radians - 2 * (pi)) < 0.0001f && Math.Abs(radians - 2 * (pi)) > -0.0001f)
            {
                ctx = centerX;
                cty = centerY + k;
            }
            else if ((Math.Abs(radians - (pi) / 2) < 0.0001f) && (Math.Abs(radians - (pi) / 2) > -0.0001f))
            {
                ctx = centerX + k;
                cty = centerY;
            }
            else if ((Math.Abs(radians - (pi)) < 0.0001f) && (Math.Abs(radians - (pi)) > -0.0001f))
            {
                ctx = centerX;
                cty = centerY - k;
            }
            else if ((Math.Abs(radians - (1.5) * (pi)) < 0.0001f) && (Math.Abs(radians - (1.5) * (pi)) > -0.0001f))
            {
                ctx = centerX - k;
                cty = centerY;
            }

            // This chain runs after the tolerant one. When the angle is not exactly an axis value
            // but lies inside one of the open quadrant ranges, its else branch recomputes ctx/cty
            // with the slope formula.
            if (radians == 0 || radians == 2 * (pi))
            {
                ctx = centerX;
                cty = centerY + k;
            }
            else if (radians == (pi) / 2)
            {
                ctx = centerX + k;
                cty = centerY;
            }
            else if (radians == (pi))
            {
                ctx = centerX;
                cty = centerY - k;
            }
            else if (radians == (1.5) * (pi))
            {
                ctx = centerX - k;
                cty = centerY;
            }
            else
            {
                if (radians > (pi) / 2 && radians < (1.5) * (pi))
                {
                    // The offset (dx, dy) satisfies dy = -dx/bl, so it is perpendicular to a
                    // direction of slope bl. Its length is k, because dx = k·bl/√(bl²+1) and dy =
                    // -k/√(bl²+1). The ± sign depends on the quadrant.
                    ctx = centerX + k * bl / Math.Sqrt(Math.Pow(bl, 2) + 1);
                    cty = centerY + (centerX - ctx) / bl;
                }
                else if (radians > 0 && radians < (pi) / 2 || radians > (1.5) * (pi) && radians < 2 * (pi))
                {
                    ctx = centerX - k * bl / Math.Sqrt(Math.Pow(bl, 2) + 1);
                    cty = centerY + (centerX - ctx) / bl;

                }
            }



            // controX/controY keep the start-angle point before centerX/centerY are overwritten
            // for the end angle.
            controX = centerX;
            controY = centerY;

            // The first point and first handle are stored now, because ctx/cty are reused below.
            bezier[0].X = (float)controX;
            bezier[0].Y = (float)controY;

            bezier[1].X = (float)ctx;
            bezier[1].Y = (float)cty;

            //计算角度弧度
            if ((360 - circle[2].X - circle[2].Y) < 0)
                radians = Angle.ConvertToRadian(360 - circle[2].X - circle[2].Y + 360);
            else if ((360 - circle[2].X - circle[2].Y) > 360)
                radians = Angle.ConvertToRadian(-circle[2].X - circle[2].Y);
            else
                radians = Angle.ConvertToRadian(360 - circle[2].X - circle[2].Y);


            // Same point and slope calculation, now at start plus sweep. Both normalization steps
            // above use the same wrap-around rules.
            centerX = circle[0].X + circle[1].X / 2 + Math.Cos(radians) * circle[1].X / 2;
            centerY = circle[0].Y + circle[1].Y / 2 - Math.Sin(radians) * circle[1].Y / 2;

            //切点斜率
            bl = -Math.Sin(radians) * circle[1].Y / 2 / (Math.Cos(radians) * circle[1].X / 2);


            // The handle signs are the opposite of the first handle's, so this control point
            // points back from the far end of the arc.
            if (Math.Abs(radians) < 0.0001f && Math.Abs(radians) > -0.0001f || Math.Abs(radians - 2 * (pi)) < 0.0001f && Math.Abs(radians - 2 * (pi)) > -0.0001f)
            {
                ctx = centerX;
                cty = centerY - k;
            }
            else if ((Math.Abs(radians - (pi) / 2) < 0.0001f) && (Math.Abs(radians - (pi) / 2) > -0.0001f))
            {
                ctx = centerX - k;
                cty = centerY;
            }
            else if ((Math.Abs(radians - (pi)) < 0.0001f) && (Math.Abs(radians - (pi)) > -0.0001f))
            {
                ctx = centerX;
                cty = centerY + k;
            }
            else if ((Math.Abs(radians - (1.5) * (pi)) < 0.0001f) && (Math.Abs(radians - (1.5) * (pi)) > -0.0001f))
            {
                ctx = centerX + k;
                cty = centerY;
            }

            if (radians == 0 || radians == 2 * (pi))
            {
                ctx = centerX;
                cty = centerY - k;
            }
            else if (radians == (pi) / 2)
            {
                ctx = centerX - k;
                cty = centerY;
            }
            else if (radians == (pi))
            {
                ctx = centerX;
                cty = centerY + k;
            }
            else if (radians == (1.5) * (pi))
            {
                ctx = centerX + k;
                cty = centerY;
            }
            else
            {
                if (radians > (pi) / 2 && radians < (1.5) * (pi))
                {
                    ctx = centerX - k * bl / Math.Sqrt(Math.Pow(bl, 2) + 1);
                    cty = centerY + (centerX - ctx) / bl;
                }
                else if (radians > 0 && radians < (pi) / 2 || radians > (1.5) * (pi) && radians < 2 * (pi))
                {
                    ctx = centerX + k * bl / Math.Sqrt(Math.Pow(bl, 2) + 1);
                    cty = centerY + (centerX - ctx) / bl;

                }
            }

            // bezier[2] is the handle computed for the start-plus-sweep angle.
            bezier[2].X = (float)ctx;
            bezier[2].Y = (float)cty;

            // bezier[3] is filled from controX/controY, the values saved before the end-angle
            // calculation.
            bezier[3].X = (float)controX;
            bezier[3].Y = (float)controY;

            return bezier;
        }

        /// <summary>
        /// Rebuilds parts from a bracketed pts list in Output4Tcc's layout: a move point followed
        /// by six numbers per segment.
        /// </summary>
        private void test4tcc(string ptstr)
        {
            // Strips the leading '[' and trailing ']' before splitting on commas.
            var tmp = ptstr.Remove(ptstr.Length - 1, 1).Remove(0, 1);

            var tptp = tmp.Split(',');

            // Every existing part key is put into _pickedList right before Delete() is called.
            _pickedList = _partsList.Keys.ToList();
            Delete();
            // Each step of 6 reads one segment whose start is the previous end. With 8 numbers, i
            // = 7 gives start (t0,t1), inner points (t2,t3) and (t4,t5), and end (t6,t7). The next
            // segment at i = 13 starts at (t6,t7).
            for (int i = 7; i < tptp.Length; i += 6)
            {
                // Argument order is start, end, then the two inner points, the same order
                // TurnExLine uses.
                AddParts(new Parts(0, new PointF(float.Parse(tptp[i - 7]), float.Parse(tptp[i - 6])),
                    new PointF(float.Parse(tptp[i - 1]), float.Parse(tptp[i])),
                    new PointF(float.Parse(tptp[i - 5]), float.Parse(tptp[i - 4])),
                    new PointF(float.Parse(tptp[i - 3]), float.Parse(tptp[i - 2]))), 0);
            }
            Invalidate();
        }



        #endregion

        #region 图框展收
        /// <summary>
        /// Builds an offset frame at distance v around the outer frame. Every non-degenerate
        /// OuterFrame part is serialized into one text path, GetRound.Round receives that text with
        /// v, and each returned point pair becomes a new part.
        /// </summary>
        public void GoBleeding(float v = 5.0f)
        {
             StringBuilder sb=new StringBuilder();
            foreach (var obj in _partsList)
            {
                // Parts whose bounding box is a single point are skipped.
                if (obj.Value.MaxPoint.X == obj.Value.MinPoint.X && obj.Value.MaxPoint.Y == obj.Value.MinPoint.Y)
                      continue;

                if (obj.Value.Attribute!=LineAttribute.OuterFrame)
                    continue;

                // Lines are written as "line:x1,y1,x2,y2;", and every other kind uses its own
                // ToLineExpressPolyline(false) text.
                switch (obj.Value.PartsKind)
                {
                    case Kind.Line:
                        sb.AppendFormat("line:{0},{1},{2},{3};",obj.Value.Stp.X,obj.Value.Stp.Y,obj.Value.Edp.X,obj.Value.Edp.Y);
                        break;
                    default:
                        sb.Append(obj.Value.ToLineExpressPolyline(false));
                        break;
                }
            }

            var arr = GetRound.Round(sb.ToString(),"214",v);

            // Each entry of arr supplies a start ([0]) and end ([1]) point. _name is incremented
            // after each use, so every new part gets its own number.
            for (int i = 0; i < arr.Count; i++)
            {
                AddParts(new Parts(_name++,arr[i][0],arr[i][1]), 0);
            }
            Invalidate();
        }

        /// <summary>
        /// Builds an offset outline from the closed point sequence of the outer frame in three
        /// passes. First each edge is offset and joined to the next, then the last edge is joined
        /// to the first, and finally crossing segments are trimmed. The surviving segments are
        /// added as new parts.
        /// </summary>
        void quxian(int  v=5)
        {
            StringBuilder sbd = new StringBuilder();

            foreach (var obj in _partsList)
            {
                if (obj.Value.MaxPoint.X == obj.Value.MinPoint.X && obj.Value.MaxPoint.Y == obj.Value.MinPoint.Y)
                    continue;

                if (obj.Value.Attribute != LineAttribute.OuterFrame)
                    continue;

                switch (obj.Value.PartsKind)
                {
                   
                    case Kind.Line:
                        sbd.AppendFormat("line:{0},{1},{2},{3};", obj.Value.Stp.X, obj.Value.Stp.Y, obj.Value.Edp.X, obj.Value.Edp.Y);
                        break;
                    default:
                        sbd.Append(obj.Value.ToLineExpressPolyline(false));
                        break;
                }
            }

            // GetClosePoints turns the same serialized path used by GoBleeding into an ordered
            // array of points.
            var pnts = GetRound.GetClosePoints(sbd.ToString(),"214");

            var lines = new List<PointF[]>();

            // Each consecutive pair becomes an edge offset by v through GetRectangle, and only
            // dd[0], the rectangle's first side, is kept. The block after the loop adds the
            // closing edge from the last point back to the first.
            for (int i = 1; i < pnts.Length; i++)
            {
                    var dd = GetRound.GetRectangle(pnts[i - 1], pnts[i], v);
                    lines.Add(new[] {dd[0][0],dd[0][1]});
            }

            if (pnts.Length > 1)
            {
                    var dd = GetRound.GetRectangle(pnts[pnts.Length-1], pnts[0], v);
                    lines.Add(new[] { dd[0][0], dd[0][1] });
            }
            
            //第一轮全部展开
            var ylines = new List<PointF[]>();
            bool bl = false;

            // Pass one: for each edge, later edges are searched for a shared endpoint or an
            // intersection lying on both within 0.01. Edges skipped between i and the match j are
            // dropped.
            for (int i = 0; i < lines.Count; i++)
            {
                for (int j = i + 1; j < lines.Count; j++)
                {
                    if (StaticMethods.IsEquals(lines[i][1], lines[j][0]))
                    {
                        bl = true;
                        ylines.Add(lines[i]);
                        // Setting i = j - 1 makes the loop's increment continue at j, the edge
                        // that was just joined.
                        i = j - 1;
                        break;
                    }
                    var intTp = lines[i][0].LineIntersectPoint(lines[i][1], lines[j][0], lines[j][1]);

                    // Both edges are cut at their crossing: edge i ends there and edge j starts
                    // there.
                    if (MouseControls.CatchLine(lines[i][0], lines[i][1], intTp, 0.01f) && MouseControls.CatchLine(lines[j][0], lines[j][1], intTp, 0.01f))
                    {
                        bl = true;
                        ylines.Add(new[] { lines[i][0], intTp });
                        lines[j] = new[] { intTp, lines[j][1] };
                        i = j - 1;
                        break;
                    }
                }
                // With no later match, edge i and the next edge are each extended by v and
                // intersected. If the crossing lies on both extensions they meet there; otherwise
                // a bridging segment between the two extended ends is inserted after i.
                if (!bl)
                {
                    if (i + 1 < lines.Count)
                    {
                        var ept =lines[i][0].ArcExPoint(lines[i][1],v);
                        var ept2 = lines[i+1][1].ArcExPoint(lines[i+1][0], v);
                        var intTp2 = lines[i][0].LineIntersectPoint(ept, ept2, lines[i + 1][1]);
                        if (MouseControls.CatchLine(lines[i][0], ept, intTp2, 0.01f) && MouseControls.CatchLine(ept2, lines[i + 1][1], intTp2, 0.01f))
                        {
                            lines[i] = new[] {lines[i][0],intTp2};
                            lines[i+1] = new[] { intTp2, lines[i + 1][1] };
                        }
                        else
                        {
                            lines[i] = new[] { lines[i][0], ept };
                            lines[i+1]= new[]{ept2,lines[i + 1][1]};
                            // The inserted bridge takes index i + 1, so the next iteration
                            // processes the bridge, and the former next edge moves to i + 2.
                            lines.Insert(i+1,new []{ept,ept2});
                        }
                     }

                    ylines.Add(lines[i]);
                }
               bl = false;
            }

            
            //第二轮首尾相连


            if (lines.Count > 1 && ylines.Count>1)
            {
                // Pass two closes the loop: the last and first kept edges are joined the same way,
                // through a direct crossing, a crossing of v-extensions, or an appended bridge.
                var intTp3 = ylines[ylines.Count - 1][0].LineIntersectPoint(ylines[ylines.Count - 1][1], ylines[0][0], ylines[0][1]);
                if ( MouseControls.CatchLine( ylines[ylines.Count-1][0], ylines[ylines.Count-1][1], intTp3, 0.01f) && MouseControls.CatchLine(ylines[0][0], ylines[0][1], intTp3, 0.01f))
                {
                    ylines[ylines.Count - 1] = new[] { ylines[ylines.Count - 1][0], intTp3 };
                    ylines[0] = new[] { intTp3, ylines[0][1]};
                }
                else
                {
                    var ept = ylines[ylines.Count-1][0].ArcExPoint(ylines[ylines.Count - 1][1], v);
                    var ept2 = ylines[0][1].ArcExPoint(ylines[0][0], v);
                    var intTp4 = ylines[ylines.Count-1][0].LineIntersectPoint(ept,ept2, ylines[0][1]);
                    if (MouseControls.CatchLine(ylines[ylines.Count - 1][0], ept, intTp4, 0.01f) && MouseControls.CatchLine(ept2, ylines[0][1], intTp4, 0.01f))
                    {
                        ylines[ylines.Count-1] = new[] {ylines[ylines.Count - 1][0] ,intTp4};
                        ylines[0] = new[] { intTp4, ylines[0][1] };
                    }
                    else
                    {
                        ylines[ylines.Count - 1] = new[] { ylines[ylines.Count - 1][0], ept };
                        ylines[0] = new[] { ept2, ylines[0][1] };
                        ylines.Add(new[] {ept,ept2});

                    }
                }
            }


            // 第三轮折线避让
            var strajohjklines = new List<PointF[]>();
            Action act=null;

            // Pass three: for each segment, all later segments are scanned. Since act is
            // reassigned inside the loop, the last matching j wins. A segment with no match is
            // kept only if it is the final one; other unmatched segments are dropped.
            for (int i = 0; i < ylines.Count; i++)
            {
                for (int j = i + 1; j < ylines.Count; j++)
                {
                    if (StaticMethods.IsEquals(ylines[i][1], ylines[j][0]))
                    {
                        // j is copied into j1 because the lambda runs after the inner loop has
                        // moved j on. The lambda changes the outer loop variable i directly, which
                        // sends the outer loop to j1.
                        var j1 = j;
                        act = () =>
                        {
                            strajohjklines.Add(ylines[i]); i = j1 - 1;
                        };

                        continue;
                    }

                    // Unlike pass one, this uses LineIntersectInner, and the crossing must lie on
                    // both segments within 0.01.
                    var intTp3 = ylines[i][0].LineIntersectInner(ylines[i][1], ylines[j][0], ylines[j][1]);
                    if (MouseControls.CatchLine(ylines[i][0], ylines[i][1], intTp3, 0.01f) && MouseControls.CatchLine(ylines[j][0], ylines[j][1], intTp3, 0.01f))
                    {
                        var j1 = j;
                        act = () =>
                        {
                            strajohjklines.Add(new[] { ylines[i][0], intTp3 });
                            ylines[j1] = new[] { intTp3, ylines[j1][1] };
                            i = j1 - 1;
                        };
                    }

                }
                if (act != null)
                   act();
                else if(i==ylines.Count-1)
                strajohjklines.Add(ylines[i]);

                act = null;
            }


            // Every segment that survived pass three becomes a new part, and _name is incremented
            // for each one.
            for (int k = 0; k < strajohjklines.Count;k++)
            {
                AddParts(new Parts(_name++, strajohjklines[k][0], strajohjklines[k][1]), 0);
            }
            

            Invalidate();
        }
        #endregion

        #region 打断线条转换

        /// <summary>
        /// For each picked part of kind Line, ExLineType builds curve pieces between its start and
        /// end, depending on tp ("A" or "AA"), and adds them as new parts. Other tp values add
        /// nothing.
        /// </summary>
        public void TurnExLine(string tp)
        {

            foreach (var nas in _pickedList)
            {
                // Picked parts of any kind other than Line are skipped.
                if (_partsList[nas].PartsKind != Kind.Line)
                {
                    continue;
                }


                switch (tp)
                {
                    case "A":
                        var strs = ExLineType.ArcTearingCable(_partsList[nas].Stp, _partsList[nas].Edp);
                        // The point list is read in groups of four. Each group's first and last
                        // points become the part's start and end, and the middle two are passed
                        // after them. With 10 points, groups end at indices 3 and 7, and the last
                        // two points are ignored.
                        var i = 3;
                        while (i < strs.Count)
                        {
                            AddParts(new Parts(_name++, strs[i - 3], strs[i], strs[i - 2], strs[i - 1]), 0);
                            i += 4;
                        }
                        break;


                    case "AA":
                        var stra = ExLineType.AaTearingCable(_partsList[nas].Stp, _partsList[nas].Edp);
                        var j = 3;
                        while (j < stra.Count)
                        {
                            AddParts(new Parts(_name++, stra[j - 3], stra[j], stra[j - 2], stra[j - 1]), 0);
                            j += 4;

                        }
                        break;

                }
            }
        }

        #endregion
    }
}
