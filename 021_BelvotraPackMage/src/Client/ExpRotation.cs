/*
 * Applies one CaltaLor.TransformType rotation or mirror to a ';'-separated geometry expression.
 * Rotation adjusts the transform type once and splits off the '|' style part. It sends each Line,
 * PolyLine and Curve entry to RotationLinePoints and each Arc, AcDbEllipse and AcDbCircle entry to
 * RotationArcPoints, then joins the results with ';'. Points move through
 * CaltaLor.vertex.transform, while start and end values are recomputed from three separate tables:
 * radians for ellipses, and degrees for circles and for arcs, each with its own offsets. The
 * adjusted type is used for every point and angle.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    ///  表达式的旋转/翻转转换
    /// </summary>
    public class ExpRotation
    {
        public ExpRotation() { }

        /// <summary>
        ///  Rotation 转换图形表达式
        /// </summary>
        /// <param name="exp">旋转/翻转前的表达式</param>
        /// <param name="tt">当前的旋转/翻转</param>
        /// <returns>旋转/翻转之后的表达式</returns>
        public static string Rotation(string exp, CaltaLor.TransformType tt)
        {
            // The 90 and 270 types, plain or mirrored, are replaced by their composition with
            // AcwiseTransform180 through StringEx.Transform before any entry is read. The points
            // and angle tables below therefore see the composed value, not the caller's.
            switch (tt)
            {
                case CaltaLor.TransformType.AcwiseTransform90:
                case CaltaLor.TransformType.AcwiseTransform270:
                case CaltaLor.TransformType.Revolution90:
                case CaltaLor.TransformType.Revolution270:
                    tt = StringEx.Transform(tt, CaltaLor.TransformType.AcwiseTransform180);
                    break;
            }
            StringBuilder sb = new StringBuilder();
            // Line breaks are removed so that each entry starts with its prefix.
            exp = exp.Replace("\n", "").Replace("\r", "");
            string[] parts = exp.Split('|');
            string[] lines = new string[] { };
            if (parts.Length >= 1) lines = parts[0].Split(';');
            string linestr = "";
            // Entries with an unknown prefix are skipped, including the empty piece after a
            // trailing ';'. Every kept entry is followed by ';'.
            for (int i = 0; i < lines.Length; i++)
            {
                linestr = lines[i];
                if ((linestr.StartsWith("Line:") || linestr.StartsWith("PolyLine:") || linestr.StartsWith("Curve:")
                    || linestr.StartsWith("line:") || linestr.StartsWith("polyline:") || linestr.StartsWith("curve:")))
                {
                    sb.Append(RotationLinePoints(linestr, tt));
                    sb.Append(";");
                }
                if ((linestr.StartsWith("Arc:") || linestr.StartsWith("AcDbEllipse:") || linestr.StartsWith("AcDbCircle:")
                    || linestr.StartsWith("arc:") || linestr.StartsWith("acdbellipse:") || linestr.StartsWith("acdbcircle:")))
                {
                    sb.Append(RotationArcPoints(linestr, tt));
                    sb.Append(";");
                }
            }
            // Unlike Move, '|' is written only when the input had a style part, and that part is
            // copied unchanged.
            if (parts.Length > 1)
            {
                sb.Append("|");
                sb.Append(parts[1]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Parses the transform text with StringEx.ToTransformType, then rotates.
        /// </summary>
        public static string Rotation(string exp, string trExp)
        {
            CaltaLor.TransformType tt = StringEx.ToTransformType(trExp);
            return Rotation(exp, tt);
        }

        /// <summary>
        ///  RotationLinePoints 转换直线或多段线或曲线的表达式
        /// </summary>
        /// <param name="strExp">直线或多段线或曲线的表达式</param>
        /// <param name="tt">旋转/翻转</param>
        /// <returns>转换之后的表达式</returns>
        private static string RotationLinePoints(string strExp, CaltaLor.TransformType tt)
        {
            // Each x,y pair is transformed on its own and written back in the same order,
            // comma-separated with no trailing comma. An odd count returns only the prefix, and
            // the caller adds the ';'.
            int len = 0;
            string[] linep = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            StringBuilder sb = new StringBuilder(strExp.Substring(0, strExp.IndexOf(":") + 1));
            CaltaLor.vertex p;
            p = new CaltaLor.vertex();
            if (linep.Length % 2 == 0)
            {
                len = linep.Length / 2;
                for (int j = 0; j < len; j++)
                {
                    p.x = Convert.ToSingle(linep[j * 2]);
                    p.y = Convert.ToSingle(linep[j * 2 + 1]);
                    // p is reused for every pair; the moved point comes back as pp, and only pp is
                    // written.
                    CaltaLor.vertex pp = p.transform(tt);
                    sb.Append(pp.x.ToString());
                    sb.Append(",");
                    sb.Append(pp.y.ToString());
                    if (j < len - 1) sb.Append(",");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        ///  RotationArcPoints 转换圆弧或椭圆弧的表达式
        /// </summary>
        /// <param name="strExp">圆弧的表达式</param>
        /// <param name="tt">旋转/翻转</param>
        /// <returns>转换之后的表达式</returns>
        private static string RotationArcPoints(string strExp, CaltaLor.TransformType tt)
        {
            // ap holds the comma fields after the first ':'. Which fields are points depends on
            // the kind, and fields past the last one that each branch reads are not written.
            string[] ap = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            StringBuilder sb = new StringBuilder(strExp.Substring(0, strExp.IndexOf(":") + 1));
            // Ellipse layout: fields 0-1 and 2-3 are both transformed as points, field 4 is
            // copied, fields 5-6 are the start and end values, and field 7 is copied.
            if (strExp.StartsWith("AcDbEllipse:") || strExp.StartsWith("acdbellipse:"))
            {
                CaltaLor.vertex v0 = new CaltaLor.vertex(Convert.ToSingle(ap[0]), Convert.ToSingle(ap[1]));
                CaltaLor.vertex vt = v0.transform(tt);
                sb.Append(vt.x.ToString());
                sb.Append(",");
                sb.Append(vt.y.ToString());
                sb.Append(",");
                v0.x = Convert.ToSingle(ap[2]);
                v0.y = Convert.ToSingle(ap[3]);
                vt = v0.transform(tt);
                sb.Append(vt.x.ToString());
                sb.Append(",");
                sb.Append(vt.y.ToString());
                sb.Append(",");
                sb.Append(ap[4]);
                sb.Append(",");
                string[] Radians = new string[] { ap[5], ap[6] };
                // When end minus start is exactly 360, the two values are copied; otherwise they
                // are recomputed.
                if (!(Convert.ToSingle(ap[6]) - Convert.ToSingle(ap[5]) == 360f)) Radians = RotationAcDbEllipseRadian(Convert.ToSingle(ap[5]), Convert.ToSingle(ap[6]), tt);
                sb.Append(Radians[0]);
                sb.Append(",");
                sb.Append(Radians[1]);
                sb.Append(",");
                sb.Append(ap[7]);
            }
            // Circle layout: the point is in fields 0-1, field 2 is copied, and the start and end
            // angles are in fields 3 and 4.
            if (strExp.StartsWith("AcDbCircle:") || strExp.StartsWith("acdbcircle:"))
            {
                CaltaLor.vertex v0 = new CaltaLor.vertex(Convert.ToSingle(ap[0]), Convert.ToSingle(ap[1]));
                CaltaLor.vertex vt = v0.transform(tt);
                string[] Angle = new string[] { ap[3], ap[4] };
                if (!(Convert.ToSingle(ap[4]) - Convert.ToSingle(ap[3]) == 360f)) Angle = RotationAcDbCircleAngle(Convert.ToSingle(ap[3]), Convert.ToSingle(ap[4]), tt);
                sb.Append(vt.x.ToString());
                sb.Append(",");
                sb.Append(vt.y.ToString());
                sb.Append(",");
                sb.Append(ap[2]);
                sb.Append(",");
                sb.Append(Angle[0]);
                sb.Append(",");
                sb.Append(Angle[1]);
            }
            // Arc layout: the point is in fields 0-1, fields 2 and 3 are copied, and the start and
            // end angles are in fields 4 and 5.
            if (strExp.StartsWith("Arc:") || strExp.StartsWith("arc:"))
            {
                CaltaLor.vertex v0 = new CaltaLor.vertex(Convert.ToSingle(ap[0]), Convert.ToSingle(ap[1]));
                CaltaLor.vertex vt = v0.transform(tt);
                string[] Angle = new string[] { ap[4], ap[5] };
                if (!(Convert.ToSingle(ap[5]) - Convert.ToSingle(ap[4]) == 360f)) Angle = RotationArcAngle(Convert.ToSingle(ap[4]), Convert.ToSingle(ap[5]), tt);
                sb.Append(vt.x.ToString());
                sb.Append(",");
                sb.Append(vt.y.ToString());
                sb.Append(",");
                // For the four 90 and 270 types, fields 2 and 3 are written in swapped order. The
                // test sees tt as adjusted in Rotation, not the caller's value.
                switch (tt)
                {
                    case CaltaLor.TransformType.AcwiseTransform90:
                    case CaltaLor.TransformType.AcwiseTransform270:
                    case CaltaLor.TransformType.Revolution90:
                    case CaltaLor.TransformType.Revolution270:
                        sb.Append(ap[3]);
                        sb.Append(",");
                        sb.Append(ap[2]);
                        sb.Append(",");
                        break;
                    default:
                        sb.Append(ap[2]);
                        sb.Append(",");
                        sb.Append(ap[3]);
                        sb.Append(",");
                        break;
                }
                sb.Append(Angle[0]);
                sb.Append(",");
                sb.Append(Angle[1]);
            }
            return sb.ToString();
        }

        /// <summary>
        ///  RotationAcDbEllipseRadian 转换AcDbEllipse表达式中的弧度
        /// </summary>
        /// <param name="stAngle">弧度的开始值</param>
        /// <param name="edAngle">弧度的结束值</param>
        /// <param name="tt">旋转/翻转</param>
        /// <returns>转换之后的弧度的开始值和结束值数组</returns>
        private static string[] RotationAcDbEllipseRadian(float stAngle, float edAngle, CaltaLor.TransformType tt)
        {
            // Handles ellipse start and end values in radians. AcwiseTransform90 subtracts π,
            // AcwiseTransform270 adds π, and AcwiseTransform180 leaves them unchanged. The mirror
            // types use -a or π-a and return the pair swapped, because a reflection reverses
            // direction and the old end becomes the new start. Each wrap adds or subtracts one
            // turn only once, so results land in 0 to 2π only for inputs within one turn.
            string[] Radians = new string[2];
            double _PI = Math.PI;
            double radian = 0;
            double edradian = 0;
            switch (tt)
            {
                // Example: a start of 1.0 gives -2.1416, which wraps to 4.1416.
                case CaltaLor.TransformType.AcwiseTransform90:	// 正面逆時鐘旋轉90度
                    radian = stAngle - _PI;
                    if (radian < 0) radian = radian + _PI * 2;
                    edradian = edAngle - _PI;
                    if (edradian < 0) edradian = edradian + _PI * 2;
                    Radians[0] = radian.ToString();
                    Radians[1] = edradian.ToString();
                    break;
                // AcwiseTransform180 returns both values unchanged.
                case CaltaLor.TransformType.AcwiseTransform180:	// 正面逆時鐘旋轉180
                    Radians[0] = stAngle.ToString();
                    Radians[1] = edAngle.ToString();
                    break;
                case CaltaLor.TransformType.AcwiseTransform270:	// 正面逆時鐘旋轉270度
                    radian = stAngle + _PI;
                    edradian = edAngle + _PI;
                    if (radian > _PI * 2) radian = radian - _PI * 2;
                    if (edradian > _PI * 2) edradian = edradian - _PI * 2;
                    Radians[0] = radian.ToString();
                    Radians[1] = edradian.ToString();
                    break;
                case CaltaLor.TransformType.Transform90:	// 鏡身逆時鐘旋轉90度
                    // Example: start 0.5 and end 2.0 give -0.5 and -2.0, which wrap to 5.7832 and
                    // 4.2832 and are returned as {4.2832, 5.7832}.
                    radian = -stAngle;
                    edradian = -edAngle;
                    if (radian < 0) radian = radian + _PI * 2;
                    if (edradian < 0) edradian = edradian + _PI * 2;
                    Radians[0] = edradian.ToString();
                    Radians[1] = radian.ToString();
                    break;
                case CaltaLor.TransformType.Revolution90:	// 鏡身順時鐘旋轉90
                    // Computes π - a: start 0.5 gives 2.6416, and end 4.0 gives -0.8584, which
                    // wraps to 5.4248. The pair is returned swapped as {5.4248, 2.6416}.
                    radian = _PI - stAngle;
                    edradian = _PI - edAngle;
                    if (radian < 0) radian = radian + _PI * 2;
                    if (edradian < 0) edradian = edradian + _PI * 2;
                    Radians[0] = edradian.ToString();
                    Radians[1] = radian.ToString();
                    break;
                case CaltaLor.TransformType.Transform180:	// 鏡身順時鐘旋轉180
                    radian = -stAngle;
                    edradian = -edAngle;
                    if (radian < 0) radian = radian + _PI * 2;
                    if (edradian < 0) edradian = edradian + _PI * 2;
                    Radians[0] = edradian.ToString();
                    Radians[1] = radian.ToString();
                    break;
                case CaltaLor.TransformType.Revolution270:	// 鏡身順時鐘旋轉270
                    radian = _PI - stAngle;
                    if (radian < 0) radian = radian + _PI * 2;
                    edradian = _PI - edAngle;
                    if (edradian < 0) edradian = edradian + _PI * 2;
                    Radians[0] = edradian.ToString();
                    Radians[1] = radian.ToString();
                    break;
                default:
                    Radians[0] = stAngle.ToString();
                    Radians[1] = edAngle.ToString();
                    break;
            }
            return Radians;
        }

        /// <summary>
        ///  RotationAcDbCircleAngle 转换AcDbCircle表达式中的角度
        /// </summary>
        /// <param name="stAngle">角度的开始值</param>
        /// <param name="edAngle">角度的结束值</param>
        /// <param name="tt">旋转/翻转</param>
        /// <returns>转换之后的角度的开始值和结束值数组</returns>
        private static string[] RotationAcDbCircleAngle(float stAngle, float edAngle, CaltaLor.TransformType tt)
        {
            // Handles circle angles in degrees. AcwiseTransform90 subtracts 90, AcwiseTransform180
            // adds 180, and AcwiseTransform270 adds 90. The mirror types use 180-a, 90-a, 360-a
            // and 270-a and return the pair swapped. A result below 0 gains 360 and one above 360
            // loses 360, so exactly 0 and exactly 360 are kept.
            string[] Angle = new string[2];
            double acircleAngle = 0;
            double acircleAnglEd = 0;
            switch (tt)
            {
                case CaltaLor.TransformType.AcwiseTransform90:	// 正面逆時鐘旋轉90度
                    // Example: start 30 and end 120 become 300 (30 - 90 + 360) and 30.
                    acircleAngle = stAngle - 90.0;
                    if (acircleAngle < 0) acircleAngle = acircleAngle + 360;
                    acircleAnglEd = edAngle - 90.0;
                    if (acircleAnglEd < 0) acircleAnglEd = acircleAnglEd + 360;
                    Angle[0] = acircleAngle.ToString();
                    Angle[1] = acircleAnglEd.ToString();
                    break;
                case CaltaLor.TransformType.AcwiseTransform180:	// 正面逆時鐘旋轉180
                    acircleAngle = stAngle + 180.0;
                    if (acircleAngle > 360) acircleAngle = acircleAngle - 360;
                    acircleAnglEd = edAngle + 180.0;
                    if (acircleAnglEd > 360) acircleAnglEd = acircleAnglEd - 360;
                    Angle[0] = acircleAngle.ToString();
                    Angle[1] = acircleAnglEd.ToString();
                    break;
                case CaltaLor.TransformType.AcwiseTransform270:	// 正面逆時鐘旋轉270度
                    acircleAngle = stAngle + 90.0;
                    if (acircleAngle > 360) acircleAngle = acircleAngle - 360;
                    acircleAnglEd = edAngle + 90.0;
                    if (acircleAnglEd > 360) acircleAnglEd = acircleAnglEd - 360;
                    Angle[0] = acircleAngle.ToString();
                    Angle[1] = acircleAnglEd.ToString();
                    break;
                case CaltaLor.TransformType.Transform90:	// 鏡身逆時鐘旋轉90度
                    acircleAngle = 180.0 - stAngle;
                    if (acircleAngle < 0) acircleAngle = acircleAngle + 360;
                    acircleAnglEd = 180.0 - edAngle;
                    if (acircleAnglEd < 0) acircleAnglEd = acircleAnglEd + 360;
                    Angle[0] = acircleAnglEd.ToString();
                    Angle[1] = acircleAngle.ToString();
                    break;
                case CaltaLor.TransformType.Revolution90:	// 鏡身順時鐘旋轉90
                    acircleAngle = 90.0 - stAngle;
                    if (acircleAngle < 0) acircleAngle = acircleAngle + 360;
                    acircleAnglEd = 90.0 - edAngle;
                    if (acircleAnglEd < 0) acircleAnglEd = acircleAnglEd + 360;
                    Angle[0] = acircleAnglEd.ToString();
                    Angle[1] = acircleAngle.ToString();
                    break;
                case CaltaLor.TransformType.Transform180:	// 鏡身順時鐘旋轉180
                    // No wrap is applied here: 360-a maps inputs from 0 to 360 back into that
                    // range, with 0 becoming 360.
                    acircleAngle = 360.0 - stAngle;
                    acircleAnglEd = 360.0 - edAngle;
                    Angle[0] = acircleAnglEd.ToString();
                    Angle[1] = acircleAngle.ToString();
                    break;
                case CaltaLor.TransformType.Revolution270:	// 鏡身順時鐘旋轉270
                    acircleAngle = 270.0 - stAngle;
                    if (acircleAngle < 0) acircleAngle = acircleAngle + 360;
                    acircleAnglEd = 270f - edAngle;
                    if (acircleAnglEd < 0) acircleAnglEd = acircleAnglEd + 360;
                    Angle[0] = acircleAnglEd.ToString();
                    Angle[1] = acircleAngle.ToString();
                    break;
                // Normal and any other type return both values unchanged.
                default:
                    Angle[0] = stAngle.ToString();
                    Angle[1] = edAngle.ToString();
                    break;
            }
            return Angle;
        }

        /// <summary>
        ///  RotationArcAngle 转换Arc表达式中的角度
        /// </summary>
        /// <param name="stAngle">角度的开始值</param>
        /// <param name="edAngle">角度的结束值</param>
        /// <param name="tt">旋转/翻转</param>
        /// <returns>转换之后的角度的开始值和结束值数组</returns>
        private static string[] RotationArcAngle(float stAngle, float edAngle, CaltaLor.TransformType tt)
        {
            // Handles arc angles in degrees. AcwiseTransform90 adds 90 and AcwiseTransform270
            // subtracts 90, the opposite signs to the circle table, while AcwiseTransform180 adds
            // 180. The mirror types use 180-a, 270-a, 360-a and 90-a and return the pair swapped.
            string[] Angle = new string[2];
            double arcirc = 0;
            double arcirEd = 0;
            switch (tt)
            {
                case CaltaLor.TransformType.AcwiseTransform90:	// 正面逆時鐘旋轉90度
                    // Example: 30 and 120 become 120 and 210. A start of 270 becomes 360, which is
                    // kept because only values above 360 wrap.
                    arcirc = stAngle + 90.0;
                    if (arcirc > 360) arcirc = arcirc - 360;
                    arcirEd = edAngle + 90.0;
                    if (arcirEd > 360) arcirEd = arcirEd - 360;
                    Angle[0] = arcirc.ToString();
                    Angle[1] = arcirEd.ToString();
                    break;
                case CaltaLor.TransformType.AcwiseTransform180:	// 正面逆時鐘旋轉180
                    arcirc = stAngle + 180.0;
                    if (arcirc > 360) arcirc = arcirc - 360;
                    arcirEd = edAngle + 180.0;
                    if (arcirEd > 360) arcirEd = arcirEd - 360;
                    Angle[0] = arcirc.ToString();
                    Angle[1] = arcirEd.ToString();
                    break;
                case CaltaLor.TransformType.AcwiseTransform270:	// 正面逆時鐘旋轉270度
                    arcirc = stAngle - 90.0;
                    if (arcirc < 0) arcirc = arcirc + 360;
                    arcirEd = edAngle - 90.0;
                    if (arcirEd < 0) arcirEd = arcirEd + 360;
                    Angle[0] = arcirc.ToString();
                    Angle[1] = arcirEd.ToString();
                    break;
                case CaltaLor.TransformType.Transform90:	// 鏡身逆時鐘旋轉90度
                    // Example: 30 and 120 give 150 and 60, which are returned as {60, 150}.
                    arcirc = 180.0 - stAngle;
                    if (arcirc < 0) arcirc = arcirc + 360;
                    arcirEd = 180.0 - edAngle;
                    if (arcirEd < 0) arcirEd = arcirEd + 360;
                    Angle[0] = arcirEd.ToString();
                    Angle[1] = arcirc.ToString();
                    break;
                case CaltaLor.TransformType.Revolution90:	// 鏡身順時鐘旋轉90
                    arcirc = 270.0 - stAngle;
                    if (arcirc < 0) arcirc = arcirc + 360;
                    arcirEd = 270f - edAngle;
                    if (arcirEd < 0) arcirEd = arcirEd + 360;
                    Angle[0] = arcirEd.ToString();
                    Angle[1] = arcirc.ToString();
                    break;
                case CaltaLor.TransformType.Transform180:	// 鏡身順時鐘旋轉180
                    arcirc = 360.0 - stAngle;
                    arcirEd = 360.0 - edAngle;
                    Angle[0] = arcirEd.ToString();
                    Angle[1] = arcirc.ToString();
                    break;
                case CaltaLor.TransformType.Revolution270:	// 鏡身順時鐘旋轉270
                    arcirc = 90.0 - stAngle;
                    if (arcirc < 0) arcirc = arcirc + 360;
                    arcirEd = 90.0 - edAngle;
                    if (arcirEd < 0) arcirEd = arcirEd + 360;
                    Angle[0] = arcirEd.ToString();
                    Angle[1] = arcirc.ToString();
                    break;
                // Normal and any other type pass both values through unchanged.
                default:
                    Angle[0] = stAngle.ToString();
                    Angle[1] = edAngle.ToString();
                    break;
            }
            return Angle;
        }
    }
}
