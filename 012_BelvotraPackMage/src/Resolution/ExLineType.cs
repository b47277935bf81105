/*
 * Generates control points for two repeating cable outlines between a start point and an end
 * point, plus plane helpers that work in degrees with screen-style Y. Each generator first lays
 * its pattern along the positive X axis from the start point. It covers the start-to-end distance
 * with a fixed head section followed by repeated sections. Every point is then turned about the
 * start to face the end point through RotationPoint, which combines GetLong, PointAngle and
 * AnglePoint. MirrorPoint reflects a point across a line by projecting it onto the line with
 * ExtensionLinePoint and reflecting through that foot. The Equals2 extensions supply the tolerance
 * checks that the projection uses.
 */
using System.Drawing;
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 延长线类型
    /// </summary>
    public class ExLineType
    {
        /// <summary>
        /// A型绝缘来源信线
        /// </summary>
        /// <param name="stp">起点</param>
        /// <param name="edp">终点</param>
        public static List<PointF> ArcTearingCable(PointF stp, PointF edp)
        {
            // Head section: 24 points, i.e. six cubic Béziers, mirrored above and below s.Y. The
            // repeated entries place control points onto the curve endpoints.
            Func<PointF, PointF[]> getFirstCable = delegate (PointF s)
            {
                PointF p = s;
                PointF p2 = s;
                p2.Y = s.Y - 4.30146f;
                PointF p3 = s;
                p3.X = s.X + 6.3518f;
                p3.Y = s.Y - 4.75019f;
                PointF p4 = p3;
                PointF p14 = p4;
                PointF p15 = p4;
                PointF p16 = new PointF(p4.X + 6.6611f, p4.Y);
                PointF p17 = p16;
                PointF p18 = p17;
                PointF p19 = new PointF(p17.X + 5.3242f, p17.Y);
                PointF p20 = new PointF(p17.X + 6.6608f, p17.Y + 1.65701f);
                PointF p21 = p20;
                PointF p10 = s;
                PointF p11 = s;
                p11.Y = s.Y + 4.30103f;
                PointF p12 = s;
                p12.X = s.X + 6.3518f;
                p12.Y = s.Y + 4.74975f;
                PointF p13 = p12;
                PointF p7 = p13;
                PointF p8 = p13;
                PointF p9 = new PointF(p13.X + 6.6611f, p13.Y);
                PointF p5 = p9;
                PointF p6 = p5;
                PointF p22 = new PointF(p5.X + 5.3242f, p5.Y);
                PointF p23 = new PointF(p5.X + 6.6608f, p5.Y - 1.65701f);
                PointF p24 = p23;
                return new PointF[] { p21, p20, p19, p18, p17, p16, p15, p14, p4, p3, p2, p, p10, p11, p12, p13, p7, p8, p9, p5, p6, p22, p23, p24 };
            };
            // Repeating section: 16 points, or four Béziers, starting at s and symmetric about
            // s.Y.
            Func<PointF, PointF[]> getCableBorderline = delegate (PointF s)
            {
                PointF p = new PointF(s.X, s.Y - 3.093f);
                PointF p2 = p;
                PointF p3 = new PointF(p.X + 1.3367f, p.Y - 1.65701f);
                PointF p4 = new PointF(p.X + 6.6609f, p.Y - 1.65701f);
                PointF p5 = p4;
                PointF p6 = new PointF(p4.X + 5.3244f, p4.Y);
                PointF p7 = new PointF(p4.X + 6.6611f, p4.Y + 1.65701f);
                PointF p8 = p7;
                PointF p9 = new PointF(s.X, s.Y + 3.093f);
                PointF p10 = p9;
                PointF p11 = new PointF(p9.X + 1.3367f, p9.Y + 1.65701f);
                PointF p12 = new PointF(p9.X + 6.6609f, p9.Y + 1.65701f);
                PointF p13 = p12;
                PointF p14 = new PointF(p12.X + 5.3244f, p12.Y);
                PointF p15 = new PointF(p12.X + 6.6611f, p12.Y - 1.65701f);
                PointF p16 = p15;
                return new PointF[] { p, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16 };
            };
            // The pattern is built unrotated along +X, so only the distance matters here; the
            // direction is applied after the list is full.
            double num = GetLong(stp, edp);
            List<PointF> list = new List<PointF>();
            list.AddRange(getFirstCable(stp));
            float num4 = stp.X + 22.1737f;
            // Sections start 22.1737 past the start and step by 15.822 while the section start
            // lies short of the distance. For a distance of 50 they begin at 22.1737 and 37.9957;
            // 53.8177 ends the loop, giving 24 + 2×16 = 56 points. A distance under 22.1737 gives
            // only the head, and the last section may extend past the end point.
            while (num4 < stp.X + num)
            {
                list.AddRange(getCableBorderline(new PointF(num4, stp.Y)));
                num4 += 15.822f;
            }
            // Rotation is skipped only when the end point lies level with the start and not to its
            // left, where the pattern already faces +X.
            if (stp.Y != edp.Y || stp.X > edp.X)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i] = RotationPoint(stp, edp, list[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// Built the same way as ArcTearingCable, but with a 16-point head and 16-point sections
        /// stepping 10.5 from an offset of 12.5692. For a distance of 30, sections start at 12.5692
        /// and 23.0692, giving 48 points. DrawAaTypeLine draws this generator.
        /// </summary>
        public static List<PointF> AaTearingCable(PointF stp, PointF edp)
        {
            Func<PointF, PointF[]> getFirstCable = delegate (PointF s)
            {
                PointF p = s;
                PointF p2 = s;
                p2.Y = s.Y + 2.2091f;
                PointF p3 = s;
                p3.X = s.X + 1.7908f;
                p3.Y = s.Y + 4f;
                PointF p4 = p3;
                p4.X = s.X + 4f;
                PointF p5 = p4;
                PointF p11 = p5;
                PointF p12 = p5;
                PointF p13 = p5;
                p13.X = p5.X + 7.7267f;
                PointF p14 = p13;
                PointF p6 = s;
                PointF p7 = s;
                p7.Y = s.Y - 2.2091f;
                PointF p8 = s;
                p8.X = s.X + 1.7908f;
                p8.Y = s.Y - 4f;
                PointF p9 = p8;
                p9.X = s.X + 4f;
                PointF p10 = p9;
                PointF p15 = p9;
                PointF p16 = p9;
                p16.X = p9.X + 7.7267f;
                PointF p17 = p16;
                return new PointF[] { p11, p12, p13, p14, p4, p3, p2, p, p6, p7, p8, p9, p10, p15, p16, p17 };
            };
            Func<PointF, PointF[]> getCableBorderline = delegate (PointF s)
            {
                PointF p = new PointF(s.X, s.Y - 2.5f);
                PointF p2 = p;
                PointF p3 = new PointF(p.X + 1.5f, p.Y - 1.5f);
                PointF p4 = p3;
                PointF p5 = p4;
                PointF p6 = p5;
                PointF p7 = new PointF(p4.X + 8f, p4.Y);
                PointF p8 = p7;
                PointF p9 = new PointF(s.X, s.Y + 2.5f);
                PointF p10 = p9;
                PointF p11 = new PointF(p9.X + 1.5f, p9.Y + 1.5f);
                PointF p12 = p11;
                PointF p13 = p12;
                PointF p14 = p13;
                PointF p15 = new PointF(p11.X + 8f, p11.Y);
                PointF p16 = p15;
                return new PointF[] { p, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16 };
            };
            double num = GetLong(stp, edp);
            List<PointF> list = new List<PointF>();
            list.AddRange(getFirstCable(stp));
            float num4 = stp.X + 12.5692f;
            while (num4 < stp.X + num)
            {
                list.AddRange(getCableBorderline(new PointF(num4, stp.Y)));
                num4 += 10.5f;
            }
            if (stp.Y != edp.Y || stp.X > edp.X)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i] = RotationPoint(stp, edp, list[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// Same structure and stepping as AaTearingCable. Only the head and section offsets differ,
        /// for example ±2.34247 instead of ±2.5 for the section's first points.
        /// </summary>
        public static List<PointF> AaTearingCable0(PointF stp, PointF edp)
        {
            Func<PointF, PointF[]> getFirstCable = delegate (PointF s)
            {
                PointF p = s;
                PointF p2 = s;
                p2.Y = s.Y + 2.12196f;
                PointF p3 = s;
                p3.X = s.X + 1.7202f;
                p3.Y = s.Y + 3.84247f;
                PointF p4 = p3;
                p4.X = s.X + 3.8425f;
                PointF p5 = p4;
                PointF p11 = p5;
                PointF p12 = p5;
                PointF p13 = p5;
                p13.X = p5.X + 7.7267f;
                PointF p14 = p13;
                PointF p6 = s;
                PointF p7 = s;
                p7.Y = s.Y - 2.12196f;
                PointF p8 = s;
                p8.X = s.X + 1.7202f;
                p8.Y = s.Y - 3.84247f;
                PointF p9 = p8;
                p9.X = s.X + 3.8425f;
                PointF p10 = p9;
                PointF p15 = p9;
                PointF p16 = p9;
                p16.X = p9.X + 7.7267f;
                PointF p17 = p16;
                return new PointF[] { p11, p12, p13, p14, p4, p3, p2, p, p6, p7, p8, p9, p10, p15, p16, p17 };
            };
            Func<PointF, PointF[]> getCableBorderline = delegate (PointF s)
            {
                PointF p = new PointF(s.X, s.Y - 2.34247f);
                PointF p2 = p;
                PointF p3 = new PointF(p.X + 1.5f, p.Y - 1.5f);
                PointF p4 = p3;
                PointF p5 = p4;
                PointF p6 = p5;
                PointF p7 = new PointF(p4.X + 8f, p4.Y);
                PointF p8 = p7;
                PointF p9 = new PointF(s.X, s.Y + 2.34247f);
                PointF p10 = p9;
                PointF p11 = new PointF(p9.X + 1.5f, p9.Y + 1.5f);
                PointF p12 = p11;
                PointF p13 = p12;
                PointF p14 = p13;
                PointF p15 = new PointF(p11.X + 8f, p11.Y);
                PointF p16 = p15;
                return new PointF[] { p, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16 };
            };
            double num = GetLong(stp, edp);
            List<PointF> list = new List<PointF>();
            list.AddRange(getFirstCable(stp));
            float num4 = stp.X + 12.5692f;
            while (num4 < stp.X + num)
            {
                list.AddRange(getCableBorderline(new PointF(num4, stp.Y)));
                num4 += 10.5f;
            }
            if (stp.Y != edp.Y || stp.X > edp.X)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i] = RotationPoint(stp, edp, list[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// Turns pt about rCp by the direction angle from rCp to rEd, keeping its distance. For
        /// example, with rCp (0,0) and rEd (0,−10) the angle is 90. Then pt (5,0), at 0° and
        /// distance 5, becomes (0,−5). A pt equal to rCp stays put because its distance is 0.
        /// </summary>
        private static PointF RotationPoint(PointF rCp, PointF rEd, PointF pt)
        {
            float num = PointAngle(rCp, rEd);
            if (0f == num)
            {
                return pt;
            }
            return AnglePoint(rCp, GetLong(rCp, pt), PointAngle(rCp, pt) + num);
        }

        /// <summary>
        /// Euclidean distance computed in double. Axis-aligned pairs take a shortcut that gives the
        /// same result.
        /// </summary>
        public static double GetLong(PointF sp, PointF ep)
        {
            if (sp.X == ep.X)
            {
                return Math.Abs((double)(sp.Y - ep.Y));
            }
            if (sp.Y == ep.Y)
            {
                return Math.Abs((double)(sp.X - ep.X));
            }
            double num = (double)sp.X;
            double num2 = (double)sp.Y;
            double num3 = (double)ep.X;
            double num4 = (double)ep.Y;
            return Math.Sqrt((num - num3) * (num - num3) + (num2 - num4) * (num2 - num4));
        }

        /// <summary>
        /// Returns the direction from cp to pt in degrees in [0, 360), counterclockwise with Y
        /// flipped so that smaller Y points up. From (0,0), pt (1,−1) gives atan2(1,1) = 45, and pt
        /// (1,1) gives −45, which is shifted to 315. Coincident points fall into the first branch
        /// and return 270.
        /// </summary>
        public static float PointAngle(PointF cp, PointF pt)
        {
            if (cp.X == pt.X)
            {
                if (cp.Y > pt.Y)
                {
                    return 90f;
                }
                return 270f;
            }
            else
            {
                if (cp.Y == pt.Y)
                {
                    if (cp.X > pt.X)
                    {
                        return 180f;
                    }
                    return 0f;
                }
                else
                {
                    float num = pt.X - cp.X;
                    float num2 = cp.Y - pt.Y;
                    float num3 = (float)ConvertToAngle(Math.Atan2((double)num2, (double)num));
                    if (num3 < 0f)
                    {
                        num3 = 360f + num3;
                    }
                    return num3;
                }
            }
        }

        public static double ConvertToAngle(double radian)
        {
            // The literal is π, so this computes degrees = radians × 180 / π.
            return radian * 180.0 / 3.1415926535897931;
        }

        public static double ConvertToRadian(double angle)
        {
            return 3.1415926535897931 * angle / 180.0;
        }

        /// <summary>
        /// Inverse of PointAngle: steps r along angle ag, subtracting the sine term from Y.
        /// Rounding cos and sin to 12 decimals makes right angles exact; cos 90° gives 0 instead of
        /// a tiny residue, so points rotated onto an axis stay on it.
        /// </summary>
        public static PointF AnglePoint(PointF cp, double r, double ag)
        {
            float x = (float)((double)cp.X + r * Math.Round(Math.Cos(ConvertToRadian(ag)), 12));
            float y = (float)((double)cp.Y - r * Math.Round(Math.Sin(ConvertToRadian(ag)), 12));
            return new PointF(x, y);
        }

        /// <summary>
        /// Reflects pt across the infinite line through mirrorSt and mirrorEd. It first finds the
        /// foot of the perpendicular from pt, then the point at the same distance on the far side.
        /// For example, with the line (0,0)–(2,2) and pt (2,0), the foot is (1,1) and the result is
        /// (0,2).
        /// </summary>
        public static PointF MirrorPoint(PointF mirrorSt, PointF mirrorEd, PointF pt)
        {
            return MirrorCpPoint(ExtensionLinePoint(mirrorSt, mirrorEd, pt), pt);
        }

        /// <summary>
        /// Every quadrant branch evaluates to (2·cp.X − pt.X, 2·cp.Y − pt.Y). The on-axis branches
        /// return pt's matching coordinate directly, which is the same value.
        /// </summary>
        private static PointF MirrorCpPoint(PointF cp, PointF pt)
        {
            // A point already on the line is its own mirror. This also covers Quadrant's "0"
            // label, so the default branch is reached only through that label.
            if (cp.Equals(pt))
            {
                return pt;
            }
            switch (Quadrant(cp, pt))
            {
                case "1":
                    return new PointF(cp.X - pt.X + cp.X, cp.Y + cp.Y - pt.Y);
                case "2":
                    return new PointF(cp.X + cp.X - pt.X, cp.Y + cp.Y - pt.Y);
                case "3":
                    return new PointF(cp.X + cp.X - pt.X, cp.Y - pt.Y + cp.Y);
                case "4":
                    return new PointF(cp.X - pt.X + cp.X, cp.Y - pt.Y + cp.Y);
                case "1.5":
                    return new PointF(pt.X, cp.Y + cp.Y - pt.Y);
                case "2.5":
                    return new PointF(cp.X + cp.X - pt.X, pt.Y);
                case "3.5":
                    return new PointF(pt.X, cp.Y - pt.Y + cp.Y);
                case "4.5":
                    return new PointF(cp.X - pt.X + cp.X, pt.Y);
                default:
                    return pt;
            }
        }

        /// <summary>
        /// Labels where pt lies relative to cp in screen coordinates. "1" is right and above
        /// (smaller Y), "2" is left-above, "3" is left-below and "4" is right-below. "1.5", "2.5",
        /// "3.5" and "4.5" mean directly above, left, below and right. "0" means the points
        /// coincide.
        /// </summary>
        private static string Quadrant(PointF cp, PointF pt)
        {
            if (pt.X > cp.X)
            {
                if (pt.Y < cp.Y)
                {
                    return "1";
                }
                else if (pt.Y > cp.Y)
                {
                    return "4";
                }
                else
                {
                    return "4.5";
                }
            }
            else if (pt.X < cp.X)
            {
                if (pt.Y < cp.Y)
                {
                    return "2";
                }
                else if (pt.Y > cp.Y)
                {
                    return "3";
                }
                return "2.5";
            }
            else
            {
                if (pt.Y < cp.Y)
                {
                    return "1.5";
                }
                else if (pt.Y > cp.Y)
                {
                    return "3.5";
                }
                return "0";
            }
        }

        private static PointF ExtensionLinePoint(PointF st, PointF ed, PointF mousePt)
        {
            // Lines whose end X values lie within 0.01, or whose Y values do, are treated as
            // vertical or horizontal. This also keeps the general formula from dividing by a
            // near-zero (x1 − x2).
            if (st.X.Equals2(ed.X, 0.01f))
            {
                return VerticalLinePoint(st, mousePt);
            }
            else if (st.Y.Equals2(ed.Y, 0.01f))
            {
                return HorizontalLinePoint(st, mousePt);
            }
            else
            {
                PointF result;
                result = default(PointF);
                double num = (double)st.X;
                double num2 = (double)st.Y;
                double num3 = (double)ed.X;
                double num4 = (double)ed.Y;
                double num5 = (double)mousePt.X;
                double num6 = (double)mousePt.Y;
                // Closed form of x = (x0 + k(y0 − b)) / (1 + k²) with slope k = (y1 − y2)/(x1 −
                // x2) and intercept b = (y2·x1 − y1·x2)/(x1 − x2), with numerator and denominator
                // both scaled by (x1 − x2)². The next statement evaluates y = kx + b.
                double num7 = ((num - num3) * (num2 - num4) * num6 + (num - num3) * (num - num3) * num5 - (num4 * num - num2 * num3) * (num2 - num4)) / ((num2 - num4) * (num2 - num4) + (num - num3) * (num - num3));
                result.X = (float)num7;
                result.Y = (float)((num2 - num4) / (num - num3) * num7 + (num4 * num - num2 * num3) / (num - num3));
                return result;
            }
        }

        /// <summary>
        /// Foot on a vertical line: keeps the line's X and the point's Y.
        /// </summary>
        private static PointF VerticalLinePoint(PointF pt, PointF mousePt)
        {
            PointF result;
            result = default(PointF);
            result.X = pt.X;
            result.Y = mousePt.Y;
            return result;
        }

        /// <summary>
        /// Foot on a horizontal line: keeps the point's X and the line's Y.
        /// </summary>
        private static PointF HorizontalLinePoint(PointF pt, PointF mousePt)
        {
            PointF result;
            result = default(PointF);
            result.X = mousePt.X;
            result.Y = pt.Y;
            return result;
        }
    }

    internal static class DrawExLineTypeInner
    {
        /// <summary>
        /// Box tolerance, where each axis must differ by at most band. With band 0.01, (0,0) and
        /// (0.01,0.01) match.
        /// </summary>
        public static bool Equals2(this PointF pt, PointF pt2, float band)
        {
            return Math.Abs(pt.X - pt2.X) <= band && Math.Abs(pt.Y - pt2.Y) <= band;
        }

        public static bool Equals2(this float tb, float nb, float band)
        {
            // Two infinities count as equal whatever their signs, and two NaNs count as equal.
            // Plain subtraction would otherwise give NaN or infinity and fail the band check.
            if (float.IsInfinity(tb) && float.IsInfinity(nb))
                return true;

            if (float.IsNaN(tb) && float.IsNaN(nb))
                return true;
            return Math.Abs(tb - nb) <= band;
        }

        /// <summary>
        /// Double counterpart with the same rules for infinities, NaN and band.
        /// </summary>
        public static bool Equals2(this double tb, double nb, double band)
        {
            if (double.IsInfinity(tb) && double.IsInfinity(nb))
                return true;

            if (double.IsNaN(tb) && double.IsNaN(nb))
                return true;
            return Math.Abs(tb - nb) <= band;
        }
    }
}
