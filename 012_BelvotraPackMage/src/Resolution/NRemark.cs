/*
 * Turns a marking's stored indexes into real values and, on request, into a transformed copy for a
 * mirrored or rotated outline. CoordinateX and CoordinateY index a value list supplied by the
 * caller; FullExp prints the looked-up pair with the name and code as one comma-separated line.
 * TranRemark first fills the Traned fields with the unchanged values. It then picks a
 * point-mapping function from the transform string and passes it to one shared lambda, which
 * rewrites position and code by the code's first letter (x, y, r or a). It returns a new struct
 * and leaves the one it was called on as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.Common;
using System.Drawing;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 标记结构体
    /// </summary>
    public struct NRemark
    {
        public string ParamName;

        /// <summary>
        /// Despite the name, an index into the value list given to FullExp or TranRemark, not a
        /// coordinate. An index outside that list makes those methods throw
        /// ArgumentOutOfRangeException; CoordinateY works the same way.
        /// </summary>
        public int CoordinateX;

        public int CoordinateY;

        /// <summary>
        /// Read case-insensitively by TranRemark. The first letter picks the branch (x, y, r or a),
        /// and r and a codes carry numbers after their letters, as in R30_120, R2 or AC45, which
        /// are parsed with float.Parse.
        /// </summary>
        public string RemarkCode;

        /// <summary>
        /// Set only by TranRemark: the mapped position as a real value, not an index like
        /// CoordinateX. TranedCoordinateY is its Y counterpart.
        /// </summary>
        public float TranedCoordinateX;

        public float TranedCoordinateY;

        /// <summary>
        /// Set by TranRemark in upper case, except when the transform string is no mirror case and
        /// parses to 0; then the original code is copied as written.
        /// </summary>
        public string TranedRemarkCode;

        /// <summary>
        /// Example: ParamName "P", CoordinateX 0, CoordinateY 2 and values {10, 20, 30} with
        /// RemarkCode "XB" give "P,10,30,XB". The floats are formatted with the current culture, so
        /// where the decimal separator is a comma the numbers themselves contain commas.
        /// </summary>
        public string FullExp(List<float> valueList)
        {
            return string.Format("{0},{1},{2},{3}", ParamName, valueList[CoordinateX], valueList[CoordinateY], RemarkCode);
        }

        /// <summary>
        /// Same line layout as the float overload, for values already held as text, which are
        /// inserted unchanged.
        /// </summary>
        public string FullExp(List<string> valueList)
        {
            return string.Format("{0},{1},{2},{3}", ParamName, valueList[CoordinateX], valueList[CoordinateY], RemarkCode);
        }

        /// <summary>
        /// 变换标记
        /// </summary>
        public NRemark TranRemark(string tran, float value, PointF minPoint, PointF maxPoint,List<float> valueList)
        {
            // Works on a copy because a lambda inside a struct cannot use this; writing to the
            // local keeps the caller's instance unchanged, and the copy is what gets returned.
            NRemark remark = this;
            // Centre of the box given by minPoint and maxPoint, used for the mirror lines and as
            // the turning centre; e.g. min (0,0) and max (100,40) give dXAxis 50 and dYAxis 20.
            float dXAxis = (maxPoint.X + minPoint.X) / 2,
                dYAxis = (maxPoint.Y + minPoint.Y) / 2;
            // Lower-cased once so that every prefix and suffix test below ignores case; the
            // original RemarkCode stays as it was.
            string remarkCode = remark.RemarkCode.ToLower();
            // Shared rewrite step. mp maps one point (x, y) into the transformed frame, while the
            // switch on tran decides how the code text changes and whether value is added to X or
            // Y first. It writes only into remark, so any tran or code prefix it does not match
            // leaves the defaults set just after it.
            Action<Func<float, float, PointF>> reverseRemarkX = mp =>
             {
                 switch (tran)
                 {
                     // Mirror across the vertical centre line. x codes keep the default upper-case
                     // code.
                     case "X"://X不变
                         if (remarkCode.StartsWith("x"))
                         {
                             // value is added to the X value before mapping, so the offset moves
                             // with the point; the Y value goes in unchanged.
                             PointF newPoint = mp(valueList[remark.CoordinateX] + value, valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("y"))
                         {
                             // Toggles a trailing L: "y" becomes "YL" and "yl" becomes "Y"; any
                             // other y code not ending in l, such as "yc", also becomes "YL".
                             remark.TranedRemarkCode = remarkCode.EndsWith("l") ? "Y" : "YL";
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("r"))
                         {
                             // Codes with an underscore carry two angles, e.g. "r30_120".
                             if (remarkCode.Contains("_"))
                             {
                                 // Substring(1) drops the r and Split gives "30" and "120". An
                                 // empty or non-numeric part, as in "r30_", makes float.Parse
                                 // throw FormatException, which nothing here catches.
                                 var remarkList = remarkCode.Substring(1).Split('_');
                                 float angle1 = float.Parse(remarkList[0]), angle2 = float.Parse(remarkList[1]);
                                 PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 // Instead of a formula on the angles, this builds one helper
                                 // point per angle with AnglePoint from po, with 10 as its middle
                                 // argument. It maps those points and po through mp and reads the
                                 // new angles back from the mapped points, so the angles follow
                                 // whatever mp does to positions.
                                 PointF p1 = ExLineType.AnglePoint(po, 10, angle1),
                                     p2 = ExLineType.AnglePoint(po, 10, angle2);
                                 PointF np1 = mp(p1.X, p1.Y), np2 = mp(p2.X, p2.Y), npo = mp(po.X, po.Y);
                                 // The order is swapped: the new first angle comes from the image
                                 // of the second helper point, and the new second angle from the
                                 // first.
                                 angle2 = ExLineType.PointAngle(npo, np1);
                                 angle1 = ExLineType.PointAngle(npo, np2);
                                 // Brings each angle back by one turn when it is below 0 or above
                                 // 360. It is a single step, so a value more than a turn away
                                 // stays out of range, and exactly 360 is kept.
                                 if (angle1 < 0) angle1 += 360;
                                 else if (angle1 > 360) angle1 -= 360;
                                 if (angle2 > 360) angle2 -= 360;
                                 else if (angle2 < 0) angle2 += 360;
                                 remark.TranedRemarkCode = string.Format("R{0}_{1}", angle1, angle2);
                                 remark.TranedCoordinateX = npo.X;
                                 remark.TranedCoordinateY = npo.Y;
                             }
                             else
                             {
                                 // Without an underscore the digit after r is remapped: in this
                                 // mirror 1 and 2 swap, and 3 and 4 swap. Other r codes keep the
                                 // default upper-case code but still get the mapped position.
                                 if (remarkCode.StartsWith("r1")) remark.TranedRemarkCode = "R2";
                                 else if (remarkCode.StartsWith("r2")) remark.TranedRemarkCode = "R1";
                                 else if (remarkCode.StartsWith("r3")) remark.TranedRemarkCode = "R4";
                                 else if (remarkCode.StartsWith("r4")) remark.TranedRemarkCode = "R3";
                                 PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 remark.TranedCoordinateX = newPoint.X;
                                 remark.TranedCoordinateY = newPoint.Y;
                             }
                         }
                         else if (remarkCode.StartsWith("a"))
                         {
                             // The angle follows "ac" or "a": "ac45" parses 45 from index 2 and
                             // "a45" parses 45 from index 1. A bare "a" makes remarkCode[1] throw
                             // IndexOutOfRangeException.
                             float angle = 0;
                             if (remarkCode[1] == 'c') angle = float.Parse(remarkCode.Substring(2));
                             else angle = float.Parse(remarkCode.Substring(1));
                             PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             PointF p1 = ExLineType.AnglePoint(po, 10, angle);
                             PointF np1 = mp(p1.X, p1.Y), npo = mp(po.X, po.Y);
                             // The new angle is read from the mapped centre to the mapped helper
                             // point. This range fix uses >= 360, so exactly 360 becomes 0.
                             angle = ExLineType.PointAngle(npo, np1);
                             if (angle >= 360) angle -= 360;
                             else if (angle < 0) angle += 360;
                             // In this mirror the two kinds swap: an ac code comes out as A plus
                             // the angle, and an a code as AC plus the angle.
                             if (remarkCode[1] == 'c') remark.TranedRemarkCode = string.Format("A{0}", angle);
                             else remark.TranedRemarkCode = string.Format("AC{0}", angle);
                             remark.TranedCoordinateX = npo.X;
                             remark.TranedCoordinateY = npo.Y;
                         }
                         break;
                     // Mirror across the horizontal centre line. x codes toggle a trailing B, y
                     // codes get value added to their Y value before mapping, and r and a codes
                     // follow the same pattern as in the X case.
                     case "Y":
                         if (remarkCode.StartsWith("x"))
                         {


                             // Examples: "xb" becomes "X", while "x" or "xc" becomes "XB".
                             remark.TranedRemarkCode = remarkCode.EndsWith("b") ? "X" : "XB";
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("y"))
                         {

                             // Only y codes get the offset in this case, and on their Y value.
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY] + value);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("r"))
                         {
                             if (remarkCode.Contains("_"))
                             {
                                 var remarkList = remarkCode.Substring(1).Split('_');
                                 float angle1 = float.Parse(remarkList[0]), angle2 = float.Parse(remarkList[1]);
                                 PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 PointF p1 = ExLineType.AnglePoint(po, 10, angle1),
                                     p2 = ExLineType.AnglePoint(po, 10, angle2);
                                 PointF np1 = mp(p1.X, p1.Y), np2 = mp(p2.X, p2.Y), npo = mp(po.X, po.Y);
                                 // Same helper-point method as in the X mirror, with only mp
                                 // differing; the order of the angles is again swapped.
                                 angle2 = ExLineType.PointAngle(npo, np1);
                                 angle1 = ExLineType.PointAngle(npo, np2);
                                 if (angle1 < 0) angle1 += 360;
                                 else if (angle1 > 360) angle1 -= 360;
                                 if (angle2 > 360) angle2 -= 360;
                                 else if (angle2 < 0) angle2 += 360;
                                 remark.TranedRemarkCode = string.Format("R{0}_{1}", angle1, angle2);
                                 remark.TranedCoordinateX = npo.X;
                                 remark.TranedCoordinateY = npo.Y;
                             }
                             else
                             {
                                 // In this mirror 1 and 4 swap, and 2 and 3 swap.
                                 if (remarkCode.StartsWith("r1")) remark.TranedRemarkCode = "R4";
                                 else if (remarkCode.StartsWith("r2")) remark.TranedRemarkCode = "R3";
                                 else if (remarkCode.StartsWith("r3")) remark.TranedRemarkCode = "R2";
                                 else if (remarkCode.StartsWith("r4")) remark.TranedRemarkCode = "R1";
                                 PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 remark.TranedCoordinateX = newPoint.X;
                                 remark.TranedCoordinateY = newPoint.Y;
                             }
                         }
                         else if (remarkCode.StartsWith("a"))
                         {
                             float angle = 0;
                             if (remarkCode[1] == 'c') angle = float.Parse(remarkCode.Substring(2));
                             else angle = float.Parse(remarkCode.Substring(1));
                             PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             PointF p1 = ExLineType.AnglePoint(po, 10, angle);
                             PointF np1 = mp(p1.X, p1.Y), npo = mp(po.X, po.Y);
                             angle = ExLineType.PointAngle(npo, np1);
                             if (angle >= 360) angle -= 360;
                             else if (angle < 0) angle += 360;
                             // A and AC swap here too.
                             if (remarkCode[1] == 'c') remark.TranedRemarkCode = string.Format("A{0}", angle);
                             else remark.TranedRemarkCode = string.Format("AC{0}", angle);
                             remark.TranedCoordinateX = npo.X;
                             remark.TranedCoordinateY = npo.Y;
                         }
                         break;
                     // Mirror across the vertical line followed by the +90 angle step built below.
                     // x and y codes swap letters with no value offset: "xb" becomes "Y" and other
                     // x codes "YL", while "yl" becomes "X" and other y codes "XB".
                     case "X,90":
                         if (remarkCode.StartsWith("x"))
                         {


                             remark.TranedRemarkCode = remarkCode.EndsWith("b") ? "Y" : "YL";
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("y"))
                         {
                             remark.TranedRemarkCode = remarkCode.EndsWith("l") ? "X" : "XB";
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("r"))
                         {
                             if (remarkCode.Contains("_"))
                             {

                                 var remarkList = remarkCode.Substring(1).Split('_');
                                 float angle1 = float.Parse(remarkList[0]), angle2 = float.Parse(remarkList[1]);
                                 PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 PointF p1 = ExLineType.AnglePoint(po, 10, angle1),
                                     p2 = ExLineType.AnglePoint(po, 10, angle2);
                                 PointF np1 = mp(p1.X, p1.Y), np2 = mp(p2.X, p2.Y), npo = mp(po.X, po.Y);
                                 angle2 = ExLineType.PointAngle(npo, np1);
                                 angle1 = ExLineType.PointAngle(npo, np2);
                                 if (angle1 < 0) angle1 += 360;
                                 else if (angle1 > 360) angle1 -= 360;
                                 if (angle2 > 360) angle2 -= 360;
                                 else if (angle2 < 0) angle2 += 360;
                                 remark.TranedRemarkCode = string.Format("R{0}_{1}", angle1, angle2);
                                 remark.TranedCoordinateX = npo.X;
                                 remark.TranedCoordinateY = npo.Y;
                             }
                             else
                             {
                                 // Here 1 and 3 swap, while 2 and 4 are kept.
                                 if (remarkCode.StartsWith("r1")) remark.TranedRemarkCode = "R3";
                                 else if (remarkCode.StartsWith("r2")) remark.TranedRemarkCode = "R2";
                                 else if (remarkCode.StartsWith("r3")) remark.TranedRemarkCode = "R1";
                                 else if (remarkCode.StartsWith("r4")) remark.TranedRemarkCode = "R4";
                                 PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 remark.TranedCoordinateX = newPoint.X;
                                 remark.TranedCoordinateY = newPoint.Y;
                             }
                         }
                         else if (remarkCode.StartsWith("a"))
                         {
                             float angle = 0;
                             if (remarkCode[1] == 'c') angle = float.Parse(remarkCode.Substring(2));
                             else angle = float.Parse(remarkCode.Substring(1));
                             PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             PointF p1 = ExLineType.AnglePoint(po, 10, angle);
                             PointF np1 = mp(p1.X, p1.Y), npo = mp(po.X, po.Y);
                             angle = ExLineType.PointAngle(npo, np1);
                             if (angle >= 360) angle -= 360;
                             else if (angle < 0) angle += 360;
                             // A and AC swap as in the plain mirrors.
                             if (remarkCode[1] == 'c') remark.TranedRemarkCode = string.Format("A{0}", angle);
                             else remark.TranedRemarkCode = string.Format("AC{0}", angle);
                             remark.TranedCoordinateX = npo.X;
                             remark.TranedCoordinateY = npo.Y;
                         }
                         break;
                     // Mirror across the horizontal line followed by the +90 step. x codes get
                     // value added to X: "xb" becomes "YL", any other x code ending in c becomes
                     // "YC", and the rest become "Y".
                     case "Y,90":
                         if (remarkCode.StartsWith("x"))
                         {
                             if (remarkCode.EndsWith("b"))
                             {
                                 remark.TranedRemarkCode = "YL";
                             }
                             else
                             {
                                 if (remarkCode.EndsWith("c"))
                                     remark.TranedRemarkCode = "YC";
                                 else
                                     remark.TranedRemarkCode = "Y";
                             }
                             PointF newPoint = mp(valueList[remark.CoordinateX] + value, valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("y"))
                         {
                             // y codes follow the same pattern: "yl" becomes "XB", a trailing c
                             // gives "XC" and the rest give "X", with value added to Y.
                             if (remarkCode.EndsWith("l"))
                             {
                                 remark.TranedRemarkCode = "XB";
                             }
                             else
                             {
                                 if (remarkCode.EndsWith("c"))
                                     remark.TranedRemarkCode = "XC";
                                 else
                                     remark.TranedRemarkCode = "X";
                             }
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY] + value);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("r"))
                         {
                             if (remarkCode.Contains("_"))
                             {
                                 var remarkList = remarkCode.Substring(1).Split('_');
                                 float angle1 = float.Parse(remarkList[0]), angle2 = float.Parse(remarkList[1]);
                                 PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 PointF p1 = ExLineType.AnglePoint(po, 10, angle1),
                                     p2 = ExLineType.AnglePoint(po, 10, angle2);
                                 PointF np1 = mp(p1.X, p1.Y), np2 = mp(p2.X, p2.Y), npo = mp(po.X, po.Y);
                                 angle2 = ExLineType.PointAngle(npo, np1);
                                 angle1 = ExLineType.PointAngle(npo, np2);
                                 if (angle1 < 0) angle1 += 360;
                                 else if (angle1 > 360) angle1 -= 360;
                                 if (angle2 > 360) angle2 -= 360;
                                 else if (angle2 < 0) angle2 += 360;
                                 remark.TranedRemarkCode = string.Format("R{0}_{1}", angle1, angle2);
                                 remark.TranedCoordinateX = npo.X;
                                 remark.TranedCoordinateY = npo.Y;
                             }
                             else
                             {
                                 // Here 2 and 4 swap, while 1 and 3 are kept.
                                 if (remarkCode.StartsWith("r1")) remark.TranedRemarkCode = "R1";
                                 else if (remarkCode.StartsWith("r2")) remark.TranedRemarkCode = "R4";
                                 else if (remarkCode.StartsWith("r3")) remark.TranedRemarkCode = "R3";
                                 else if (remarkCode.StartsWith("r4")) remark.TranedRemarkCode = "R2";
                                 PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                                 remark.TranedCoordinateX = newPoint.X;
                                 remark.TranedCoordinateY = newPoint.Y;
                             }
                         }
                         else if (remarkCode.StartsWith("a"))
                         {
                             float angle = 0;
                             if (remarkCode[1] == 'c') angle = float.Parse(remarkCode.Substring(2));
                             else angle = float.Parse(remarkCode.Substring(1));
                             PointF po = new PointF(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             PointF p1 = ExLineType.AnglePoint(po, 10, angle);
                             PointF np1 = mp(p1.X, p1.Y), npo = mp(po.X, po.Y);
                             angle = ExLineType.PointAngle(npo, np1);
                             if (angle >= 360) angle -= 360;
                             else if (angle < 0) angle += 360;
                             if (remarkCode[1] == 'c') remark.TranedRemarkCode = string.Format("A{0}", angle);
                             else remark.TranedRemarkCode = string.Format("AC{0}", angle);
                             remark.TranedCoordinateX = npo.X;
                             remark.TranedCoordinateY = npo.Y;
                         }
                         break;
                     // No outer case matches "90". This branch is reached through the default path
                     // once int.Parse gives 90, with mp turning points by that angle. x codes get
                     // value added to X; "xb" becomes "Y" and other x codes "YL". y codes get no
                     // offset.
                     case "90":
                         if (remarkCode.StartsWith("x"))
                         {
                             remark.TranedRemarkCode = remarkCode.EndsWith("b") ? "Y" : "YL";
                             PointF newPoint = mp(valueList[remark.CoordinateX] + value, valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("y"))
                         {
                             if (remarkCode.EndsWith("l"))
                             {
                                 remark.TranedRemarkCode = "XB";
                             }
                             else
                             {
                                 if (remarkCode.EndsWith("c"))
                                     remark.TranedRemarkCode = "XC";
                                 else
                                     remark.TranedRemarkCode = "X";
                             }
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("r"))
                         {
                             if (remarkCode.Contains("_"))
                             {
                                 var remarkList = remarkCode.Substring(1).Split('_');
                                 // Both angles are shifted by 90 directly, without helper points,
                                 // and their order is kept. E.g. "r300_30" gives 390 and 120, and
                                 // the range fix turns 390 into 30, so the code is "R30_120".
                                 float angle1 = float.Parse(remarkList[0]) + 90, angle2 = float.Parse(remarkList[1]) + 90;
                                 if (angle1 < 0) angle1 += 360;
                                 else if (angle1 > 360) angle1 -= 360;
                                 if (angle2 > 360) angle2 -= 360;
                                 else if (angle2 < 0) angle2 += 360;
                                 remark.TranedRemarkCode = string.Format("R{0}_{1}", angle1, angle2);
                             }
                             else
                             {
                                 // The digit steps forward by one: 1 to 2, 2 to 3, 3 to 4 and 4
                                 // back to 1.
                                 if (remarkCode.StartsWith("r1")) remark.TranedRemarkCode = "R2";
                                 else if (remarkCode.StartsWith("r2")) remark.TranedRemarkCode = "R3";
                                 else if (remarkCode.StartsWith("r3")) remark.TranedRemarkCode = "R4";
                                 else if (remarkCode.StartsWith("r4")) remark.TranedRemarkCode = "R1";

                             }
                             // Position is mapped for every r code here, after either branch,
                             // whereas in the mirror cases each branch maps it itself.
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("a"))
                         {
                             float angle = 0;
                             // a and ac codes keep their kind here (no A/AC swap) and add 90; e.g.
                             // "a300" gives 390, brought back to 30, so the code is "A30".
                             if (remarkCode[1] == 'c') angle = float.Parse(remarkCode.Substring(2)) + 90;
                             else angle = float.Parse(remarkCode.Substring(1)) + 90;
                             if (angle >= 360) angle -= 360;
                             else if (angle < 0) angle += 360;
                             if (remarkCode[1] == 'c') remark.TranedRemarkCode = string.Format("AC{0}", angle);
                             else remark.TranedRemarkCode = string.Format("A{0}", angle);
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         break;
                     // Reached through the default path like "90". x codes toggle a trailing B and
                     // get value added to X; y codes toggle a trailing L and get value added to Y.
                     case "180":
                         if (remarkCode.StartsWith("x"))
                         {
                             remark.TranedRemarkCode = remarkCode.EndsWith("b") ? "X" : "XB";
                             PointF newPoint = mp(valueList[remark.CoordinateX] + value, valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("y"))
                         {
                             remark.TranedRemarkCode = remarkCode.EndsWith("l") ? "Y" : "YL";
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY] + value);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("r"))
                         {
                             if (remarkCode.Contains("_"))
                             {
                                 var remarkList = remarkCode.Substring(1).Split('_');
                                 // Both angles shift by 180; e.g. "r90_270" gives 270 and 450, and
                                 // 450 is brought back to 90, so the code is "R270_90".
                                 float angle1 = float.Parse(remarkList[0]) + 180, angle2 = float.Parse(remarkList[1]) + 180;
                                 if (angle1 < 0) angle1 += 360;
                                 else if (angle1 > 360) angle1 -= 360;
                                 if (angle2 > 360) angle2 -= 360;
                                 else if (angle2 < 0) angle2 += 360;
                                 remark.TranedRemarkCode = string.Format("R{0}_{1}", angle1, angle2);
                             }
                             else
                             {
                                 // The digit moves by two: 1 and 3 swap, and 2 and 4 swap.
                                 if (remarkCode.StartsWith("r1")) remark.TranedRemarkCode = "R3";
                                 else if (remarkCode.StartsWith("r2")) remark.TranedRemarkCode = "R4";
                                 else if (remarkCode.StartsWith("r3")) remark.TranedRemarkCode = "R1";
                                 else if (remarkCode.StartsWith("r4")) remark.TranedRemarkCode = "R2";
                             }
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("a"))
                         {
                             float angle = 0;
                             // E.g. "ac200" gives 380, brought back to 20, so the code is "AC20".
                             if (remarkCode[1] == 'c') angle = float.Parse(remarkCode.Substring(2)) + 180;
                             else angle = float.Parse(remarkCode.Substring(1)) + 180;
                             if (angle >= 360) angle -= 360;
                             else if (angle < 0) angle += 360;
                             if (remarkCode[1] == 'c') remark.TranedRemarkCode = string.Format("AC{0}", angle);
                             else remark.TranedRemarkCode = string.Format("A{0}", angle);
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         break;
                     // Reached through the default path. x codes become "YL" when ending in b,
                     // "YC" when ending in c and "Y" otherwise, with no offset. y codes become "X"
                     // or "XB" and get value added to Y.
                     case "270":
                         if (remarkCode.StartsWith("x"))
                         {
                             if (remarkCode.EndsWith("b"))
                             {
                                 remark.TranedRemarkCode = "YL";
                             }
                             else
                             {
                                 if (remarkCode.EndsWith("c"))
                                     remark.TranedRemarkCode = "YC";
                                 else
                                     remark.TranedRemarkCode = "Y";
                             }
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("y"))
                         {
                             remark.TranedRemarkCode = remarkCode.EndsWith("l") ? "X" : "XB";
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY] + value);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("r"))
                         {
                             if (remarkCode.Contains("_"))
                             {
                                 var remarkList = remarkCode.Substring(1).Split('_');
                                 // Both angles shift by 270; e.g. "r100_200" gives 370 and 470,
                                 // brought back to 10 and 110, so the code is "R10_110".
                                 float angle1 = float.Parse(remarkList[0]) + 270, angle2 = float.Parse(remarkList[1]) + 270;
                                 if (angle1 < 0) angle1 += 360;
                                 else if (angle1 > 360) angle1 -= 360;
                                 if (angle2 > 360) angle2 -= 360;
                                 else if (angle2 < 0) angle2 += 360;
                                 remark.TranedRemarkCode = string.Format("R{0}_{1}", angle1, angle2);
                             }
                             else
                             {
                                 // The digit steps back by one: 1 to 4, 2 to 1, 3 to 2 and 4 to 3.
                                 if (remarkCode.StartsWith("r1")) remark.TranedRemarkCode = "R4";
                                 else if (remarkCode.StartsWith("r2")) remark.TranedRemarkCode = "R1";
                                 else if (remarkCode.StartsWith("r3")) remark.TranedRemarkCode = "R2";
                                 else if (remarkCode.StartsWith("r4")) remark.TranedRemarkCode = "R3";


                             }
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         else if (remarkCode.StartsWith("a"))
                         {
                             float angle = 0;
                             // E.g. "a120" gives 390, brought back to 30, so the code is "A30".
                             if (remarkCode[1] == 'c') angle = float.Parse(remarkCode.Substring(2)) + 270;
                             else angle = float.Parse(remarkCode.Substring(1)) + 270;
                             if (angle >= 360) angle -= 360;
                             else if (angle < 0) angle += 360;
                             if (remarkCode[1] == 'c') remark.TranedRemarkCode = string.Format("AC{0}", angle);
                             else remark.TranedRemarkCode = string.Format("A{0}", angle);
                             PointF newPoint = mp(valueList[remark.CoordinateX], valueList[remark.CoordinateY]);
                             remark.TranedCoordinateX = newPoint.X;
                             remark.TranedCoordinateY = newPoint.Y;
                         }
                         break;
                 }
             };
            //默认情况下保持原样
            remark.TranedCoordinateX = valueList[remark.CoordinateX];
            // Reading these defaults throws ArgumentOutOfRangeException if either index lies
            // outside valueList, before any transform is chosen.
            remark.TranedCoordinateY = valueList[remark.CoordinateY];
            // Upper-cased default code, kept when the lambda finds no matching prefix, e.g. for a
            // code starting with some other letter.
            remark.TranedRemarkCode = remark.RemarkCode.ToUpper();
            // Picks the mapping for the two mirrors and the two mirror-plus-turn cases; default
            // takes every other string and treats it as an angle.
            switch (tran)
            {
                case "X":
                    // Passes the vertical line x = dXAxis, running from minPoint.Y to maxPoint.Y,
                    // to MirrorPoint; with the box (0,0)-(100,40) that is x = 50.
                    reverseRemarkX(
                        (px, py) => ExLineType.MirrorPoint(new PointF(dXAxis, minPoint.Y), new PointF(dXAxis, maxPoint.Y), new PointF(px, py))
                        );
                    break;
                case "Y":
                    // Same with the horizontal line y = dYAxis, which is y = 20 for that box.
                    reverseRemarkX(
                        (px, py) => ExLineType.MirrorPoint(new PointF(minPoint.X, dYAxis), new PointF(maxPoint.X, dYAxis), new PointF(px, py))
                        );
                    break;
                case "X,90":
                    // Mirrors across the vertical line, then rebuilds the point from the centre
                    // with its GetLong distance and its PointAngle plus 90, a turn of 90 degrees
                    // about (dXAxis, dYAxis).
                    reverseRemarkX((px, py) =>
                    {
                        var v = ExLineType.MirrorPoint(new PointF(dXAxis, minPoint.Y), new PointF(dXAxis, maxPoint.Y), new PointF(px, py));
                        return ExLineType.AnglePoint(new PointF(dXAxis, dYAxis), ExLineType.GetLong(new PointF(dXAxis, dYAxis), v), ExLineType.PointAngle(new PointF(dXAxis, dYAxis), v) + 90);
                    });
                    break;
                case "Y,90":
                    // As for "X,90", but mirroring across the horizontal line first.
                    reverseRemarkX((px, py) =>
                    {
                        var v = ExLineType.MirrorPoint(new PointF(minPoint.X, dYAxis), new PointF(maxPoint.X, dYAxis), new PointF(px, py));
                        return ExLineType.AnglePoint(new PointF(dXAxis, dYAxis), ExLineType.GetLong(new PointF(dXAxis, dYAxis), v), ExLineType.PointAngle(new PointF(dXAxis, dYAxis), v) + 90);
                    });
                    break;
                default:
                    // Any other tran is read as whole degrees. A string that int.Parse rejects,
                    // such as "Z", is swallowed by the catch and leaves angle at 0.
                    int angle = 0;
                    try
                    {
                        angle = int.Parse(tran);
                    }
                    catch { }
                    // A non-zero angle turns points by that many degrees about the centre, but the
                    // lambda only rewrites for the exact strings "90", "180" and "270". "45" or "
                    // 90" give an angle yet match no inner case, so the upper-cased defaults stay.
                    if (angle != 0)
                        reverseRemarkX((px, py) =>
                        {
                            PointF v = new PointF(px, py);
                            return ExLineType.AnglePoint(new PointF(dXAxis, dYAxis), ExLineType.GetLong(new PointF(dXAxis, dYAxis), v), ExLineType.PointAngle(new PointF(dXAxis, dYAxis), v) + angle);
                        });
                    else
                    {
                        // Angle 0 (from "0" or a string that does not parse) resets the fields,
                        // this time with the code in its original case rather than upper-cased.
                        remark.TranedCoordinateX = valueList[remark.CoordinateX];
                        remark.TranedCoordinateY = valueList[remark.CoordinateY];
                        remark.TranedRemarkCode = remark.RemarkCode;
                    }
                    break;
            }
            // The modified copy; the fields of the instance the method was called on are
            // unchanged.
            return remark;
        }
    }
}
