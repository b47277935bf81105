/*
 * Extension helpers compare, format and convert SpecialPoint and PointF values, and a few records
 * sit beside them: PartsParam turns a stored parameter into a point-producing delegate, SLDrawExp
 * turns an arc into a polyline, and Ops describes one editing operation. PartsParam.ParamPoint
 * reads its dictionaries only when the returned delegate runs, so the dictionaries must hold the
 * referenced keys at that time. Tolerance checks use open bands: a difference equal to the band
 * counts as unequal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Design
{
    public static class SpecialPointStaticClasses
    {
        public static string ToStringP(this SpecialPoint p, string format)
        {
            StringBuilder strb = new StringBuilder();
            // Both coordinates use the same format and are joined by ", ". For example, (1.5, 2)
            // with "0.0" gives "1.5, 2.0".
            strb.Append(p.X.ToString(format)); strb.Append(", "); strb.Append(p.Y.ToString(format));
            return strb.ToString();
        }

        public static bool Equals2(this SpecialPoint pt, SpecialPoint pt2, float band)
        {
            // Each axis difference must lie strictly inside (-band, band). With band 0.5, an X
            // difference of exactly 0.5 fails, and a band of zero or less never matches.
            return pt.X - pt2.X > -band && pt.X - pt2.X < band && pt.Y - pt2.Y > -band && pt.Y - pt2.Y < band;
        }

        /// <summary>
        /// 比较兩點座標是否相等
        /// </summary>
        /// <returns></returns>
        public static bool IsEquals(this SpecialPoint op, SpecialPoint np)
        {
            // Exact float comparison with no tolerance. Use Equals2 when the values come from
            // arithmetic.
            return op.X == np.X && op.Y == np.Y;
        }

        public static PointF[] ToPoint(this SpecialPoint[] pts)
        {
            // A null array gives null rather than an empty array. Each element is converted
            // through SpecialPoint's explicit cast to PointF.
            if (pts == null) return null;
            PointF[] newPt = new PointF[pts.Length];
            for (int i = 0; i < newPt.Length; i++)
                newPt[i] = (PointF)pts[i];
            return newPt;
        }

        /// <summary>
        /// 將座標點轉特殊點陣列
        /// </summary>
        /// <param name="nameP">名字</param>
        /// <returns>特殊點座標點陣列</returns>
        public static SpecialPoint[] ToSPoint(this List<PointF> pts, ref int nameP)
        {
            // nameP is advanced once per point, so the points get consecutive names and the
            // caller's counter ends one past the last name used. Starting at 10 with three points
            // gives 10, 11, 12 and leaves 13. A null list returns null and leaves the counter
            // unchanged.
            if (pts == null) return null;
            SpecialPoint[] newPt = new SpecialPoint[pts.Count];
            for (int i = 0; i < newPt.Length; i++)
                newPt[i] = new SpecialPoint(pts[i], nameP++);
            return newPt;
        }
        /// <summary>
        /// 將座標點轉特殊點
        /// </summary>
        /// <param name="nameP">名字</param>
        /// <returns>特殊點</returns>
        public static SpecialPoint ToSPoint(this PointF pt, int nameP)
        {
            return new SpecialPoint(pt, nameP);
        }
    }

    public struct PartsParam
    {
        /// <summary>
        /// 參數名稱
        /// </summary>
        private string _Name;
        /// <summary>
        /// A null, empty or whitespace name falls back to the text of IdPoint. For example, IdPoint
        /// 7 gives "7".
        /// </summary>
        public string Name { get { return string.IsNullOrWhiteSpace(_Name) ? IdPoint.ToString() : _Name; } set { _Name = value; } }
        /// <summary>
        /// 特殊點
        /// </summary>
        public int IdPoint;
        /// <summary>
        /// 基準特殊點
        /// </summary>
        public int IdBase;
        /// <summary>
        /// 參數類型
        /// </summary>
        public ParamType PType;
        /// <summary>
        /// 參數
        /// </summary>
        public string[] IdValue;
        /// <summary>
        /// The struct pp is copied into the closure. Later changes to the caller's copy are not
        /// seen, but every call reads the dictionaries again, so edited points and values are
        /// picked up. A missing key throws KeyNotFoundException when the delegate is invoked, not
        /// here.
        /// </summary>
        public static Func<PointF> ParamPoint(PartsParam pp, Dictionary<int, SpecialPoint> dicSpt, Dictionary<string, ParamValue> dicPv)
        {
            switch (pp.PType)
            {
                case ParamType.None:
                    // Absolute point: IdValue[0] supplies X and IdValue[1] supplies Y.
                    return () => new PointF(dicPv[pp.IdValue[0]].Value, dicPv[pp.IdValue[1]].Value);
                case ParamType.ToXY:
                    return () => new PointF(dicSpt[pp.IdBase].X + dicPv[pp.IdValue[0]].Value,
                                            dicSpt[pp.IdBase].Y + dicPv[pp.IdValue[1]].Value);
                case ParamType.ToAL:
                    // The value of IdValue[1] is passed before the value of IdValue[0].
                    return () => UiMath.AnglePoint((PointF)dicSpt[pp.IdBase], dicPv[pp.IdValue[1]].Value, dicPv[pp.IdValue[0]].Value);
                case ParamType.ToX:
                    // The single-axis cases read only IdValue[0].
                    return () => new PointF(dicSpt[pp.IdBase].X + dicPv[pp.IdValue[0]].Value, dicSpt[pp.IdBase].Y);
                case ParamType.ToY:
                    return () => new PointF(dicSpt[pp.IdBase].X, dicSpt[pp.IdBase].Y + dicPv[pp.IdValue[0]].Value);
                default:
                    // Unrecognised types produce the origin.
                    return () => PointF.Empty;
            }
        }

        public override string ToString()
        {
            switch (PType)
            {
                case ParamType.None:
                    return string.Format("{0}:{1},{2}", Name, IdValue[0], IdValue[1]);
                case ParamType.ToXY:
                    // For example, Name "P", IdBase 3 and values "a","b" give "P:3->a,b".
                    return string.Format("{0}:{1}->{2},{3}", Name, IdBase, IdValue[0], IdValue[1]);
                case ParamType.ToAL:
                    return string.Format("{0}:{1}->A{2},L{3}", Name, IdBase, IdValue[0], IdValue[1]);
                case ParamType.ToX:
                    return string.Format("{0}:{1}->X{2}", Name, IdBase, IdValue[0]);
                case ParamType.ToY:
                    return string.Format("{0}:{1}->Y{2}", Name, IdBase, IdValue[0]);
            }
            // Types not handled above format as an empty string.
            return "";
        }
    }

    public static class StaticClasses
    {

        /// <summary>
        /// 確定點的座標是否相同
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="pt2"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool Equals2(this PointF pt, PointF pt2, float band)
        {
            return pt.X - pt2.X > -band && pt.X - pt2.X < band && pt.Y - pt2.Y > -band && pt.Y - pt2.Y < band;
        }

        /// <summary>
        /// 確認數字在誤差範圍內是否相等
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="nb"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool Equals2(this float tb, float nb, float band)
        {
            // IsInfinity ignores sign, so positive and negative infinity also count as equal here.
            if (float.IsInfinity(tb) && float.IsInfinity(nb)) return true;
            // Two NaNs count as equal here. A single NaN falls through to the band test, and any
            // comparison with NaN is false, so it never matches.
            if (float.IsNaN(tb) && float.IsNaN(nb)) return true;
            
            return tb - nb < band && tb - nb > -band;
        }

        public static bool Equals2(this double tb, double nb, double band)
        {
            // This double overload has no infinity or NaN handling. Two equal infinities give a
            // NaN difference and compare unequal.
            return tb - nb < band && tb - nb > -band;
        }

        /// <summary>
        /// 若str不為null，直接將s加在str後，s為null則直接直接回傳str.
        /// </summary>
        /// <param name="str">前方字串</param>
        /// <param name="s">後方字串</param>
        /// <returns></returns>
        public static string Add(this string str, params string[] s)
        {
            // A null str works as an empty prefix, because StringBuilder starts empty. Null
            // elements append nothing.
            if (s == null) return str;
            StringBuilder strb = new StringBuilder(str);
            for (int i = 0; i < s.Length; i++)
                strb.Append(s[i]);
            return strb.ToString();
        }

        public static string ToStringP(this PointF p, string format)
        {
            StringBuilder strb = new StringBuilder();
            strb.Append(p.X.ToString(format)); strb.Append(", "); strb.Append(p.Y.ToString(format));
            return strb.ToString();
        }

        public static PointF Move(this PointF p, PointF change)
        {
            return new PointF(p.X + change.X, p.Y + change.Y);
        }

        public static string ToPbString(this Box_Material bm)
        {
            // Doubled braces produce literal braces. Null Cal, Lose and Increase become 0, and a
            // null Price becomes 1. For example, name "K" with Cal 2 and the rest null gives
            // "BoxMaterial{K,2,0,0,1}" followed by CRLF, "$" and CRLF.
            return string.Format("BoxMaterial{{{0},{1},{2},{3},{4}}}\r\n$\r\n",
                bm.Material_Name, bm.Cal ?? 0, bm.Lose ?? 0, bm.Increase ?? 0, bm.Price ?? 1);
        }
    }

    public class SLDrawExp
    {
        private const double Rad = Math.PI / 180;

        /// <summary>
        /// 利用轉換角度的關係產生圓點座距的角度
        /// </summary>
        /// <param name="splitN">等份數</param>
        /// <param name="r">半徑</param>
        /// <param name="startAngle">開始角度</param>
        /// <param name="endAngle">結束角度</param>
        /// <param name="cp">圓心</param>
        /// <returns></returns>
        public static PointF[] GetPolyFromArc(double splitN, double r, double startAngle, double endAngle, PointF cp)
        {
            // When start is not below end, end moves a full turn ahead, so the arc runs forward
            // through 0°. Start 300 and end 30 becomes 300→390, and equal angles give a full
            // circle.
            if (startAngle >= endAngle) endAngle += 360;
            List<PointF> Lpt = new List<PointF>();
            double radian = 0.0, Sin = 0.0, Cos = 0.0;
            float x = 0.0f, y = 0.0f;
            // The step is 360/splitN degrees, so splitN divides the full circle, not the arc.
            // splitN is a double, so the division is not truncated.
            for (double i = startAngle; i <= endAngle; i += (360 / splitN))
            {
                radian = (i * Rad);//轉換至徑度
                Sin = Math.Sin(radian);
                Cos = Math.Cos(radian);
                x = (float)(cp.X + r * Cos);
                // Y is subtracted from the centre, so growing angles move toward smaller Y.
                y = (float)(cp.Y - r * Sin);
                Lpt.Add(new PointF(x, y));                
                // If the next step would pass endAngle, the exact end point is added, so the
                // polyline finishes on the arc end. Start 0, end 100 and splitN 8 give 0°, 45°,
                // 90°, then 100°. When i lands exactly on endAngle, no duplicate is added.
                if (i != endAngle && i + (360 / splitN) > endAngle)
                {
                    radian = (endAngle * Rad);//轉換至徑度
                    Sin = Math.Sin(radian);
                    Cos = Math.Cos(radian);
                    x = (float)(cp.X + r * Cos);
                    y = (float)(cp.Y - r * Sin);
                    Lpt.Add(new PointF(x, y));
                }
            }
            return Lpt.ToArray();
        }

        public SLDrawExp()
        {

        }
    }

    public struct Ops
    {
        public EOperation Operation;//变动操作类型
        public int Name;
        public PointF startPt;
        public PointF endPt;
        public Parts Part;
        public double Sign;

        /// <summary>
        /// Move operation: Part is set to a default Parts, and Sign takes dt as given.
        /// </summary>
        public Ops(int name, PointF st, PointF ed, double dt)
        {
            this.Operation = EOperation.Move;
            this.Name = name;
            this.startPt = st;
            this.endPt = ed;
            this.Sign = dt;
            this.Part = new Parts();
        }

        /// <summary>
        /// Part-based operation: Name comes from part.ID and both points stay at the origin.
        /// </summary>
        public Ops(EOperation op, Parts part, double dt)
        {
            this.Operation = op;
            this.Name = part.ID;
            this.startPt = new PointF();
            this.endPt = new PointF();
            this.Sign = dt;
            this.Part = part;
        }
    }
}
