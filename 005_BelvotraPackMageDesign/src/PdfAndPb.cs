using System;
using System.Collections.Generic;
using System.Drawing;
using Belvotra.PackMage.PdfReference.Read;
using Belvotra.PackMage.BaseForDraw;
using System.Drawing.Drawing2D;


namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// pdf 数据识别转第二代CAD数据
    /// </summary>
    public class PdfAndPb
    {
        public static bool IsTrunArc = true;//是否转成圆弧角度

        /// <summary>
        /// 长度单位转换
        /// pt/in/mm/cm
        /// </summary>
        public const float XRatio = 0.352777778f;   //0.352777778
        

        /// <summary>
        /// PDF 识别
        /// </summary>
        /// <returns></returns>
        public static List<Parts> Pdf2Cad(string pdfFile, Func<Byte[], bool> openPb = null, Func<Byte[], bool> openZwBox = null, Func<string, bool> openXml = null, Func<string, Byte[], bool> openImage = null)
        {
            List<Parts> res = new List<Parts>();
            List<Parts> temp = new List<Parts>();
            PointF mp = PointF.Empty;
            PointF sp = PointF.Empty;   //当前子路径起点
            List<float> record = new List<float>();
            PdfReader s = new PdfReader(pdfFile);
            // Current transformation matrix [a b c d e f]; a point (x,y) maps to (a*x + c*y + e,
            // b*x + d*y + f). Identity until a "cm" changes it.
            float a = 1, b = 0, c = 0, d = 1, e = 0, f = 0;                               //变换矩阵
            Stack<float[]> saved = new Stack<float[]>();                                  //q 保存的矩阵
            Func<float, float, float> cmx = (x, y) => (a * x + c * y + e);
            Func<float, float, float> cmy = (x, y) => (b * x + d * y + f);
            // Each PDF content-stream token arrives here with the page height h; numeric operands
            // pile up in record until an operator consumes them, so every operator reads its
            // operands from the end of record.
            s.StepReadLineExp = (step, h) =>
            {
                switch (step)
                {
                    // "q" saves the matrix and "Q" restores the one saved last, so a "cm" inside
                    // nested q/Q blocks ends with its block; a "Q" with nothing saved resets it.
                    case "q":
                        saved.Push(new float[] { a, b, c, d, e, f });
                        break;
                    case "Q":
                        var sm = saved.Count > 0 ? saved.Pop() : new float[] { 1, 0, 0, 1, 0, 0 };
                        a = sm[0];
                        b = sm[1];
                        c = sm[2];
                        d = sm[3];
                        e = sm[4];
                        f = sm[5];
                        break;
                    // "cm" takes the last six numbers as a matrix and puts it before the current
                    // one (the new matrix applies first); record is not cleared here.
                    case "cm":        //偏移
                        var rd = record.Count - 1;
                        float ta = a, tb = b, tc = c, td = d;
                        a = record[rd - 5] * ta + record[rd - 4] * tc;
                        b = record[rd - 5] * tb + record[rd - 4] * td;
                        c = record[rd - 3] * ta + record[rd - 2] * tc;
                        d = record[rd - 3] * tb + record[rd - 2] * td;
                        e = record[rd - 1] * ta + record[rd] * tc + e;
                        f = record[rd - 1] * tb + record[rd] * td + f;
                        break;
                    // Sets the current point only; no part is emitted until a drawing operator
                    // follows.
                    case "m":
                        var rm = record.Count - 1;
                        mp.X = cmx(record[rm - 1], record[rm]) * XRatio;
                        // PDF y grows upward from the page bottom, so y is flipped against h
                        // before scaling; a point at y = 0 lands at h * XRatio mm.
                        mp.Y = (h - cmy(record[rm - 1], record[rm])) * XRatio;
                        sp = mp;
                        record.Clear();
                        break;
                    case "l":
                        var rl = record.Count - 1;
                        PointF lp = new PointF(cmx(record[rl - 1], record[rl]) * XRatio, (h - cmy(record[rl - 1], record[rl])) * XRatio);
                        temp.Add(new Parts(0, mp, lp));
                        // The end of each segment becomes the start of the next, so the operators
                        // of one subpath chain together.
                        mp = lp;
                        record.Clear();
                        break;
                    case "c":
                        var rc = record.Count - 1;
                        PointF c1p = new PointF(cmx(record[rc - 5], record[rc - 4]) * XRatio, (h - cmy(record[rc - 5], record[rc - 4])) * XRatio);
                        PointF c2p = new PointF(cmx(record[rc - 3], record[rc - 2]) * XRatio, (h - cmy(record[rc - 3], record[rc - 2])) * XRatio);
                        PointF cp = new PointF(cmx(record[rc - 1], record[rc]) * XRatio, (h - cmy(record[rc - 1], record[rc])) * XRatio);
                        Parts pc = new Parts(0, mp, cp, c1p, c2p);
                        Parts pca = default(Parts);
                        // A cubic is kept as a Bezier part unless arc conversion is on and UiMath
                        // accepts the four points as an arc.
                        if (IsTrunArc && UiMath.PointsCanToArc(pc.Points, out pca))
                            temp.Add(pca);
                        else
                            temp.Add(pc);
                        mp = cp;
                        record.Clear();
                        break;
                    case "v":
                        var rv = record.Count - 1;
                        PointF v2p = new PointF(cmx(record[rv - 3], record[rv - 2]) * XRatio, (h - cmy(record[rv - 3], record[rv - 2])) * XRatio);
                        PointF vp = new PointF(cmx(record[rv - 1], record[rv]) * XRatio, (h - cmy(record[rv - 1], record[rv])) * XRatio);
                        // "v" has no first control point; the current point is used in its place.
                        Parts pv = new Parts(0, mp, vp, mp, v2p);
                        Parts pva = default(Parts);
                        if (IsTrunArc && UiMath.PointsCanToArc(pv.Points, out pva))
                            temp.Add(pva);
                        else
                            temp.Add(pv);
                        mp = vp;
                        record.Clear();
                        break;
                    case "y":
                        var ry = record.Count - 1;
                        PointF y1p = new PointF(cmx(record[ry - 3], record[ry - 2]) * XRatio, (h - cmy(record[ry - 3], record[ry - 2])) * XRatio);
                        PointF yp = new PointF(cmx(record[ry - 1], record[ry]) * XRatio, (h - cmy(record[ry - 1], record[ry])) * XRatio);
                        // "y" has no second control point; the end point is used in its place.
                        Parts py = new Parts(0, mp, yp, y1p, yp);
                        Parts pya = default(Parts);
                        if (IsTrunArc && UiMath.PointsCanToArc(py.Points, out pya))
                            temp.Add(pya);
                        else
                            temp.Add(py);
                        mp = yp;
                        record.Clear();
                        break;
                    // Closes back to the start of the current subpath (the last "m" or "re"); with
                    // nothing collected yet no part is added.
                    case "h":
                        var rh = record.Count - 1;
                        if (temp.Count > 0)
                            temp.Add(new Parts(0, mp, sp));
                        record.Clear();
                        break;
                    // "re" takes x, y, width, height. Each corner goes through the matrix like
                    // any point; e.g. with no "cm" a width of 100 pt becomes 35.28 mm.
                    case "re":
                        var rre = record.Count - 1;
                        mp.X = cmx(record[rre - 3], record[rre - 2]) * XRatio;
                        mp.Y = (h - cmy(record[rre - 3], record[rre - 2])) * XRatio;
                        sp = mp;
                        PointF pre1 = new PointF(cmx(record[rre - 3] + record[rre - 1], record[rre - 2]) * XRatio, (h - cmy(record[rre - 3] + record[rre - 1], record[rre - 2])) * XRatio);
                        // With no "cm" the corner across lies below the first in millimetre space
                        // because the height is added before the y flip.
                        PointF pre3 = new PointF(cmx(record[rre - 3] + record[rre - 1], record[rre - 2] + record[rre]) * XRatio, (h - cmy(record[rre - 3] + record[rre - 1], record[rre - 2] + record[rre])) * XRatio);
                        PointF pre4 = new PointF(cmx(record[rre - 3], record[rre - 2] + record[rre]) * XRatio, (h - cmy(record[rre - 3], record[rre - 2] + record[rre])) * XRatio);
                        temp.Add(new Parts(0, mp, pre1));
                        temp.Add(new Parts(0, pre1, pre3));
                        temp.Add(new Parts(0, pre3, pre4));
                        temp.Add(new Parts(0, pre4, mp));
                        record.Clear();
                        break;
                    // Stroking operators keep the collected parts; filling-only, clipping and
                    // no-paint operators below discard them.
                    case "B":
                    case "B*":
                    case "S":
                        res.AddRange(temp);
                        temp.Clear();
                        record.Clear();
                        break;
                    case "b":
                    case "b*":
                    case "s":
                        // Close-and-stroke closes to the current subpath's start, like "h".
                        if (temp.Count > 0)
                            temp.Add(new Parts(0, mp, sp));
                        res.AddRange(temp);
                        temp.Clear();
                        record.Clear();
                        break;
                    case "W":
                    case "W*":
                    case "f":
                    case "F":
                    case "f*":
                    case "n":
                        temp.Clear();
                        record.Clear();
                        break;
                    // Any token that is not a number and not a handled operator drops the pending
                    // operands, so they cannot leak into the next operator.
                    default:
                        Single ls = 0;
                        if (Single.TryParse(step, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ls))
                            record.Add(ls);
                        else
                            record.Clear();
                        break;
                }

            };
            // Embedded content of other kinds is passed on to these callbacks; each may be null.
            s.OpenPb = openPb;
            s.OpenZwBox = openZwBox;
            s.OpenXml = openXml;
            s.OpenImage = openImage;
            // ReadData returning true makes the whole result null, so callers must check for null
            // as well as for an empty list.
            if (s.ReadData(true))
                res = null;
            return res;
        }

      

    }

    /// <summary>
    /// Double-precision point with the same operators as System.Drawing.PointF.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public struct PointD
    {
        public static readonly PointD Empty;

        [System.Runtime.TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public PointD(double x, double y)
            :this()
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref='System.Drawing.Point'/> is empty.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsEmpty
        {
            // Empty means both coordinates are exactly zero; a tiny non-zero value is not empty.
            get { return X == Y && X == 0; }
        }

        /// <summary>
        ///  Translates a <see cref="Point"/> by a given <see cref="Size"/> .
        /// </summary>
        [System.Runtime.TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public static PointD operator -(PointD pt, Size sz)
        {
            return new PointD(pt.X - sz.Width, pt.Y - sz.Height);
        }

        /// <summary>
        ///  Translates a <see cref="Point"/> by a given <see cref="Size"/> .
        /// </summary>
        [System.Runtime.TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public static PointD operator -(PointD pt, SizeF sz)
        {
            return new PointD(pt.X - sz.Width, pt.Y - sz.Height);
        }

        /// <summary>
        /// Compares two <see cref='System.Drawing.Point'/> objects. The result specifies whether the values
        /// of the <see cref='System.Drawing.Point.X'/> and <see cref='System.Drawing.Point.Y'/>
        /// properties of the two <see cref='System.Drawing.Point'/>
        /// objects are unequal.
        /// </summary>
        public static bool operator !=(PointD left, PointD right)
        {
            // Exact comparison of doubles, so values computed along different paths may compare
            // unequal.
            return !(left.X == right.X) || !(left.Y == right.Y);
        }

        /// <summary>
        /// Translates a <see cref="PointF"/> by a given <see cref="Size"/> .
        /// </summary>
        [System.Runtime.TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public static PointD operator +(PointD pt, Size sz)
        {
            return new PointD(pt.X + sz.Width, pt.Y + sz.Height);
        }

        /// <summary>
        /// Translates a <see cref="PointF"/> by a given <see cref="SizeF"/> .
        /// </summary>
        [System.Runtime.TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        public static PointD operator +(PointD pt, SizeF sz)
        {
            return new PointD(pt.X + sz.Width, pt.Y + sz.Height);
        }

        /// <summary>
        /// Compares two <see cref='System.Drawing.Point'/> objects. The result specifies whether the values
        /// of the <see cref='System.Drawing.Point.X'/> and <see cref='System.Drawing.Point.Y'/>
        /// properties of the two <see cref='System.Drawing.Point'/>
        /// objects are equal.
        /// </summary>
        public static bool operator ==(PointD left, PointD right)
        {
            return left.X == right.X && left.Y == right.Y;
        }

        /// <summary>
        /// Gets the x-coordinate of this <see cref='System.Drawing.Point'/>.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets the y-coordinate of this <see cref='System.Drawing.Point'/>.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Specifies whether this <see cref='System.Drawing.Point'/> contains the same coordinates as the specified <see cref="Object"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Falls back to the value-type default, which compares the field values of two boxed
            // PointD instances.
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        ///    Converts this <see cref='System.Drawing.Point'/> to a human readable string.
        /// </summary>
        public override string ToString()
        {
            // Uses the current culture, so the decimal separator may be a comma and clash with the
            // comma between X and Y.
            return string.Format("{0},{1}", X.ToString(), Y.ToString());
        }

        public string ToString(string format)
        {
            return string.Format("{0},{1}", X.ToString(format), Y.ToString(format));
        }
    }


}
