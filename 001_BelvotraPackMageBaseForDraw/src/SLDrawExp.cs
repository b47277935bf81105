/*
 * Turns circular arcs, cubic Bezier curves and elliptical arcs into point arrays for polyline
 * drawing, with coordinates rounded to four decimals. Circular arcs are sampled directly. An
 * elliptical arc is cut into pieces no larger than a quarter turn; ArcToBezier and
 * EllipseRotationPoint turn each piece into a Bezier, and GetPolyFromCurve samples it. Sample
 * density comes from the size of the shape. Y is centre minus radius times sine, so on a y-down
 * surface growing angles move upward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace Belvotra.PackMage.BaseForDraw
{
    public class SLDrawExp
    {
        /// <summary>
        /// 根据一个圆弧获取折线
        /// </summary>
        /// <param name="r">弧的半径</param>
        /// <param name="startAngle">起始角度</param>
        /// <param name="endAngle">结束角度</param>
        /// <param name="cp">弧的圆心</param>
        /// <param name="isLagArc">优弧标志—优弧为true，非优弧为false</param>
        /// <returns></returns>
        public static PointF[] GetPolyFromArc(double splitN, double r, double startAngle, double endAngle, PointF cp, bool isLagArc = true)
        {
            // The segment count is reset from the approximate circumference 6.28*r. For example, r
            // = 5 gives 31.4, so 16 steps of 22.5 degrees; up to 64 gives 32 steps, and anything
            // longer gives 64.
            double len = 6.28 * r;
            if (len <= 32.0) splitN = 16;
            else if (len > 32.0 && len <= 64.0) splitN = 32;
            else splitN = 64;
            //分段内所有连接点(等间距)
            List<PointF> pf = new List<PointF>();
            double cplus = 0;
            double changePAngle = 0, xdet, ydet;
            float x, y;
            // Angles are in degrees. A start above the end pushes the end on by a full turn, so
            // 350 to 10 becomes 350 to 370, a 20-degree arc; equal angles mean a whole circle when
            // isLagArc is true.
            if (startAngle > endAngle || (startAngle == endAngle && isLagArc))// 起始角比结束角大，求出结束角对应的位置度正弧度
                endAngle += 360;
            else if (startAngle == endAngle)
            {
                // Equal angles with isLagArc false mean a zero-length arc, which comes back as the
                // same point twice.
                cplus = endAngle * (Math.PI / 180);
                changePAngle = Math.Sin(cplus);
                xdet = Math.Cos(cplus);

                x = (float)Math.Round(cp.X + r * xdet, 4);
                y = (float)Math.Round(cp.Y - r * changePAngle, 4);

                return new PointF[2] { new PointF(x, y), new PointF(x, y) };
            }
            //圆周连接点计算
            for (double i = startAngle; i <= endAngle; i += 360.0 / splitN)
            {
                cplus = i * (Math.PI / 180);
                changePAngle = Math.Sin(cplus);//反求y坐标
                xdet = Math.Cos(cplus);

                x = (float)Math.Round(cp.X + r * xdet, 4);
                y = (float)Math.Round(cp.Y - r * changePAngle, 4);

                pf.Add(new PointF(x, y));
                // When the next step would pass the end, the exact end point is added: 0 to 30
                // degrees with 22.5-degree steps gives points at 0, 22.5 and 30. An end that falls
                // exactly on a step is not added a second time.
                if (i != endAngle && i + 360.0 / splitN > endAngle)
                {
                    cplus = endAngle * (Math.PI / 180);
                    changePAngle = Math.Sin(cplus);
                    xdet = Math.Cos(cplus);

                    x = (float)Math.Round(cp.X + r * xdet, 4);
                    y = (float)Math.Round(cp.Y - r * changePAngle, 4);

                    pf.Add(new PointF(x, y));
                }
            }
            return pf.ToArray();
        }

        /// <summary>
        /// 根据一个贝塞尔曲线获取折线
        /// </summary>
        /// <param name="splitN">等分数,默认32</param>
        /// <param name="sp">起始点PointF</param>
        /// <param name="c1">控制点1</param>
        /// <param name="c2">控制点2</param>
        /// <param name="ed">结束点</param>
        /// <returns></returns>
        public static PointF[] GetPolyFromCurve(int splitN, PointF sp, PointF c1, PointF c2, PointF ed)
        {
            // len is the length of the control polygon from sp through c1 and c2 to ed, which is
            // never shorter than the curve itself; only len decides the segment count.
            double len = Math.Sqrt((sp.X - c1.X) * (sp.X - c1.X) + (sp.Y - c1.Y) * (sp.Y - c1.Y));
            len += Math.Sqrt((c1.X - c2.X) * (c1.X - c2.X) + (c1.Y - c2.Y) * (c1.Y - c2.Y));
            len += Math.Sqrt((c2.X - ed.X) * (c2.X - ed.X) + (c2.Y - ed.Y) * (c2.Y - ed.Y));

            if (len <= 16.0)
            {
                // Control polygons of length 16 or less get 1 to 4 segments, depending on the
                // angle UiMath.SharpnessAngle4Bezier returns, with breaks at 45, 67.5 and 90.
                double sa = UiMath.SharpnessAngle4Bezier(sp, c1, c2, ed);

                //线段分段最少1段，最多4段
                if (sa < 45)
                    splitN = 1;
                else if (sa >= 45 && sa < 67.5)
                    splitN = 2;
                else if (sa >= 67.5 && sa < 90)
                    splitN = 3;
                else
                    splitN = 4;
            }
            else if (len > 16.0 && len <= 32.0) splitN = 8;
            else if (len > 32.0 && len <= 64.0) splitN = 16;
            else if (len > 64.0 && len <= 128.0) splitN = 32;
            else splitN = 64;

            List<PointF> pf = new List<PointF>();
            // Every branch above sets splitN, so the argument passed in is never used. Sampling
            // runs t = i/splitN for i from 0 to splitN inclusive, giving splitN+1 points that
            // include both ends; a polygon length of 50 gives 16 segments and 17 points.
            for (int i = 0; i <= splitN; i++)
            {
                double x, y;
                double t = Convert.ToDouble(i) / (splitN);

                x = (Math.Pow((1.0 - t), 3) * sp.X) + (3.0 * t * Math.Pow((1.0 - t), 2) * c1.X) + (3.0 * Math.Pow(t, 2) * (1.0 - t) * c2.X) + (Math.Pow(t, 3) * ed.X);
                y = (Math.Pow((1.0 - t), 3) * sp.Y) + (3.0 * t * Math.Pow((1.0 - t), 2) * c1.Y) + (3.0 * Math.Pow(t, 2) * (1.0 - t) * c2.Y) + (Math.Pow(t, 3) * ed.Y);

                pf.Add(new PointF(Convert.ToSingle(Math.Round(x, 4)), Convert.ToSingle(Math.Round(y, 4))));
            }
            return pf.ToArray();
        }

        /// <summary>
        /// 根据一个椭圆获取折线
        /// </summary>
        /// <param name="splitN">等分数,默认16</param>
        /// <param name="cp">椭圆中心定位</param>
        /// <param name="lx">长轴x值</param>
        /// <param name="ly">长轴y值</param>
        /// <param name="ratio">短轴比值</param>
        public static PointF[] GetPolyFromEllipse(int splitN, float cx, float cy, float lx, float ly, float ratio, float sa, float ea, float anticlockwise, out PointF[] bpts)
        {
            // a is the length of the major-axis vector (lx, ly) and b is ratio times a. angle is
            // the direction of that vector, and ArcToBezier treats it as degrees.
            double a = Math.Sqrt(lx * lx + ly * ly);//长半轴
            double b = a * ratio;
            double angle = UiMath.PointAngle(PointF.Empty, new PointF(lx, ly));//长轴与x轴的夹角，椭圆的角度
            //end.Angle - start.Angle 即曲线角度
            if (ea < sa)
                ea = ((float)Math.PI * 2) + ea; //转为正数
            // sa and ea are radians here: an end below the start is raised by 2π, so da is always
            // the positive sweep.
            double da = ea - sa;             //角度差为正
            List<PointF> pts = new List<PointF>();
            List<PointF> bzei = new List<PointF>();
            if (da - Math.PI / 2 > 0.01) //切成最多4个部分
            {
                // A sweep more than 0.01 rad past a quarter turn is cut into pn equal pieces, none
                // over a quarter turn; a sweep of π gives pn = 2+1 = 3 pieces of π/3.
                int pn = (int)(da / (Math.PI / 2)) + 1;
                double pdelt = da / pn;//每个部分的弧度
                for (int i = 0; i < pn; i++)
                {
                    double aa = sa + (pdelt * i);//该部分
                    double bb = pdelt;//是该部分的扫描度
                    if (i == pn - 1)  //最后一块缺补足
                        bb = da - (pdelt * i);
                    double[] bezi = ArcToBezier(cx, cy, a, b, aa, bb, angle, anticlockwise);//每块变贝塞尔
                    // bpts receives four rounded control points per piece, so its length is 4*pn,
                    // while the sampling below uses the unrounded values.
                    bzei.AddRange(new PointF[4] 
                    {
                        new PointF((float)Math.Round(bezi[0], 4), (float)Math.Round(bezi[1], 4)),
                        new PointF((float)Math.Round(bezi[2], 4), (float)Math.Round(bezi[3], 4)),
                        new PointF((float)Math.Round(bezi[4], 4), (float)Math.Round(bezi[5], 4)),
                        new PointF((float)Math.Round(bezi[6], 4), (float)Math.Round(bezi[7], 4))
                    });
                    pts.AddRange(GetPolyFromCurve(splitN, new PointF((float)bezi[0], (float)bezi[1]),
                                                        new PointF((float)bezi[2], (float)bezi[3]),
                                                        new PointF((float)bezi[4], (float)bezi[5]),
                                                        new PointF((float)bezi[6], (float)bezi[7])));
                    // The last point of each piece repeats the first point of the next, so it is
                    // dropped on every piece except the final one.
                    if (i != pn - 1)
                        pts.RemoveAt(pts.Count - 1);
                }
                bpts = bzei.ToArray();
                return pts.ToArray();
            }
            else
            {
                double[] bezi = ArcToBezier(cx, cy, a, b, sa, da, angle, anticlockwise);//整块变贝塞尔
                bpts = new PointF[4] 
                {
                    new PointF((float)Math.Round(bezi[0], 4),(float)Math.Round(bezi[1], 4)), 
                    new PointF((float)Math.Round(bezi[2], 4),(float)Math.Round(bezi[3], 4)),
                    new PointF((float)Math.Round(bezi[4], 4),(float)Math.Round(bezi[5], 4)),
                    new PointF((float)Math.Round(bezi[6], 4),(float)Math.Round(bezi[7], 4))
                };
                return GetPolyFromCurve(splitN, new PointF((float)bezi[0], (float)bezi[1]),
                                                new PointF((float)bezi[2], (float)bezi[3]),
                                                new PointF((float)bezi[4], (float)bezi[5]),
                                                new PointF((float)bezi[6], (float)bezi[7]));//检测0度平度
            }
        }

        /// <summary>
        /// 参考原AutoCad源码计算椭圆
        /// http://adndevblog.typepad.com/autocad/2012/07/converting-elliptical-arcs-to-polylines.html
        /// </summary>
        /// <param name="cx">椭圆圆心X坐标</param>
        /// <param name="cy">椭圆圆心Y坐标</param>
        /// <param name="rx">长轴a</param>
        /// <param name="ry">短轴b</param>
        /// <param name="start_angle">起始度</param>
        /// <param name="sweep_angle">椭圆度</param>
        /// <param name="angle">长轴角度，建议长轴沿x轴</param>
        /// <param name="anticlockwise">是否顺时针</param>
        public static double[] ArcToBezier(double cx, double cy, double rx, double ry, double start_angle, double sweep_angle, double angle, float anticlockwise)
        {
            // A zero sweep gives eight zeros. A positive anticlockwise mirrors the start to 2π
            // minus itself and negates the sweep, so the arc runs the other way.
            if (sweep_angle == 0) return new double[8];

            if (anticlockwise > 0)
            {
                start_angle = 2 * Math.PI - start_angle;
                sweep_angle = -sweep_angle;
            }
            angle = angle / 180 * Math.PI;

            // The piece is first built on the unit circle, centred on angle 0 and spanning -h to
            // +h with h half the sweep. Its ends are (cos h, -sin h) and (cos h, sin h); the inner
            // control points come from dx and dy. For a quarter turn dx ≈ 0.3905 and dy ≈ 0.3166,
            // giving (0.7071,-0.7071), (1.0976,-0.3166), (1.0976,0.3166), (0.7071,0.7071).
            double px = Math.Cos(sweep_angle / 2);
            double py = Math.Sin(sweep_angle / 2);
            double dx = (1.0 - px) * 4.0 / 3.0;
            double dy = py - dx * px / py;

            double[] px_s = new double[4] { px, px + dx, px + dx, px };
            double[] py_s = new double[4] { -py, -dy, dy, py };
            double s_sin = Math.Sin(start_angle + sweep_angle / 2);
            double s_cos = Math.Cos(start_angle + sweep_angle / 2);

            double[] pts = new double[8];
            // Each unit point is turned to the piece's middle angle, scaled by rx and ry, rotated
            // by the axis angle and moved to the centre. The output order is x0, y0, x1, y1, x2,
            // y2, x3, y3.
            for (int i = 0; i < 4; i++)
            {
                double[] r = EllipseRotationPoint(rx * (px_s[i] * s_cos - py_s[i] * s_sin),
                    ry * (px_s[i] * s_sin + py_s[i] * s_cos), angle);
                pts[i * 2] = cx + r[0];
                pts[i * 2 + 1] = cy + r[1];
            }

            return pts;
        }

        public static double[] EllipseRotationPoint(double px, double py, double ag)
        {
            // Rotates by ag radians through polar form, with y negated on the way in and out, so
            // positive ag turns toward the top in y-down coordinates: (1, 0) by π/2 gives (0, -1).
            // A zero angle returns the point unchanged.
            if (ag == 0) return new double[2] { px, py };
            double a = Math.Atan2(-py, px);
            double d = Math.Sqrt(px * px + py * py);

            double[] _pt = new double[2];
            _pt[0] = d * Math.Cos(ag + a);
            _pt[1] = -d * Math.Sin(ag + a);
            return _pt;
        }
    }
}
