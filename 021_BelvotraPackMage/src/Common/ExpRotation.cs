/*
 * Rewrites a cutting-line expression so that its geometry follows a given rotation or mirror
 * transform. Rotation takes the part before the first '|', splits it into ';'-separated segments,
 * and sends line-type segments to RotationLinePoints and arc-type segments to RotationArcPoints.
 * Points go through the vertex transform, and start and end angles go through one of three angle
 * helpers: radians for ellipses, degrees for circles and degrees for arcs. Within a helper, each
 * transform type adds a fixed offset to both angles or subtracts both from a constant, then wraps
 * the result once into a full turn.
 */
using System;
using System.Text;
using Belvotra.PackMage.ExtendMethod;
using CaltaLor;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 表达式旋转
    /// </summary>
    public class ExpRotation
    {
        /// <summary>
        /// 表达式按指定方式发生旋转
        /// </summary>
        /// <param name="exp">完整表达式</param>
        /// <param name="tt">旋转方式</param>
        /// <returns>返回旋转后表达式</returns>
        public static string Rotation(string exp, TransformType tt)
        {
            // These four types are first combined with OppRotationRadian through the Transform
            // extension, and everything below works with the combined type.
            switch (tt)
            {
                case TransformType.Rotation180:
                case TransformType.Rotation90:
                case TransformType.OppRotationCounterclockwise:
                case TransformType.OppRotationClockwise:
                    tt = tt.Transform(TransformType.OppRotationRadian);
                    break;
            }

            // 替换刀线表达式中的坐标点
            StringBuilder sb = new StringBuilder();
            // Line breaks are removed before splitting. Only the text before the first '|' is
            // rewritten, the text after it is copied as it is, and anything after a second '|' is
            // dropped.
            exp = exp.Replace("\n", "").Replace("\r", "");
            string[] exps = exp.Split('|');
            string[] linepoints = new string[0];
            if (exps.Length >= 1)
                linepoints = exps[0].Split(';');
            string strExp = "";
            for (int i = 0; i < linepoints.Length; i++)
            {
                strExp = linepoints[i];
                // The prefix must match exactly as written here or in all lower case, so a segment
                // like LINE: or an empty trailing segment is dropped from the output. Each segment
                // that is kept ends with ';'.
                if (strExp.StartsWith("Line:") || strExp.StartsWith("PolyLine:") || strExp.StartsWith("Curve:")
                    || strExp.StartsWith("line:") || strExp.StartsWith("polyline:") || strExp.StartsWith("curve:"))
                {
                    // 这里处理直线，折线，线
                    sb.Append(RotationLinePoints(strExp, tt));
                    sb.Append(";");
                }
                if (strExp.StartsWith("Arc:") || strExp.StartsWith("AcDbEllipse:") || strExp.StartsWith("AcDbCircle:")
                    || strExp.StartsWith("arc:") || strExp.StartsWith("acdbellipse:") || strExp.StartsWith("acdbcircle:"))
                {
                    // 这里处理弧形，圆形，原
                    sb.Append(RotationArcPoints(strExp, tt));
                    sb.Append(";");
                }
            }
            // For example "line:0,0,10,0|extra" becomes "line:<rotated>;|extra".
            if (exps.Length > 1)
            {
                sb.Append("|");
                sb.Append(exps[1]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 表达式按指定方式发生旋转
        /// </summary>
        /// <param name="exp">完整的没有特别处理的表达式</param>
        /// <param name="trExp">变换的字符串</param>
        /// <returns>返回处理后表达式</returns>
        public static string Rotation(string exp, string trExp)
        {
            // The transform name is turned into a TransformType by the ToTransformType extension,
            // and the result is then handled as in the overload above.
            TransformType tt = trExp.ToTransformType();
            return Rotation(exp, tt);
        }
        //======================================================
        // 处理其余表达式
        //======================================================
        /// <summary>
        /// 测绘线
        /// </summary>
        /// <param name="strExp">直线，折线，线表达式</param>
        private static string RotationLinePoints(string strExp, TransformType tt)
        {
            int i = 0;
            // The text after the first colon is read as a flat list x1,y1,x2,y2,...;
            // Convert.ToSingle and ToString use the current culture, so parsing and output follow
            // the same format.
            string[] perpExp = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            StringBuilder sb = new StringBuilder(strExp.Substring(0, strExp.IndexOf(":") + 1));
            vertex v = new vertex();
            // With an odd number of fields no coordinates are written, and only the prefix such as
            // "line:" comes back.
            if (perpExp.Length % 2 == 0)
            {
                i = perpExp.Length / 2;
                for (int j = 0; j < i; j++)
                {
                    v.x = Convert.ToSingle(perpExp[2 * j]);
                    v.y = Convert.ToSingle(perpExp[2 * j + 1]);
                    // Each (x, y) pair is transformed on its own, and commas are placed only
                    // between values, e.g. "line:1,2,3,4" yields two transformed pairs.
                    vertex v1 = v.transform(tt);
                    sb.Append(v1.x.ToString());
                    sb.Append(",");
                    sb.Append(v1.y.ToString());
                    if (j < i - 1) sb.Append(",");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 测绘弧形
        /// </summary>
        /// <param name="strExp">弧形，椭圆，圆 表达式</param>
        private static string RotationArcPoints(string strExp, TransformType tt)
        {
            // Only the fields each shape reads are written back, so extra trailing fields are
            // dropped.
            string[] perpExp = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            StringBuilder sb = new StringBuilder(strExp.Substring(0, strExp.IndexOf(":") + 1));
            vertex v, v1;
            // Ellipse layout: fields 0-1 and 2-3 are two points that are both transformed, field 4
            // is copied, fields 5-6 are start and end angles in radians, and field 7 is copied. At
            // least eight fields are needed.
            if (strExp.StartsWith("AcDbEllipse:") || strExp.StartsWith("acdbellipse:"))
            {
                v = new vertex(Convert.ToSingle(perpExp[0]), Convert.ToSingle(perpExp[1]));
                v1 = v.transform(tt);
                sb.Append(v1.x.ToString());
                sb.Append(",");
                sb.Append(v1.y.ToString());
                sb.Append(",");
                v.x = Convert.ToSingle(perpExp[2]);
                v.y = Convert.ToSingle(perpExp[3]);
                v1 = v.transform(tt);
                sb.Append(v1.x.ToString());
                sb.Append(",");
                sb.Append(v1.y.ToString());
                sb.Append(",");
                sb.Append(perpExp[4]);
                sb.Append(",");
                // Radian angles are adjusted by RotationAcDbEllipseRadian, which may swap start
                // and end.
                string[] raduan = RotationAcDbEllipseRadian(Convert.ToSingle(perpExp[5]), Convert.ToSingle(perpExp[6]), tt);
                sb.Append(raduan[0]);
                sb.Append(",");
                sb.Append(raduan[1]);
                sb.Append(",");
                sb.Append(perpExp[7]);
            }
            // Circle layout: fields 0-1 are the transformed point, field 2 is copied, and fields
            // 3-4 are degree angles. The output has exactly five fields.
            if (strExp.StartsWith("AcDbCircle:") || strExp.StartsWith("acdbcircle:"))
            {
                v = new vertex(Convert.ToSingle(perpExp[0]), Convert.ToSingle(perpExp[1]));
                v1 = v.transform(tt);
                string[] jiaoduan = RotationAcDbCircleAngle(Convert.ToSingle(perpExp[3]), Convert.ToSingle(perpExp[4]), tt);
                sb.Append(v1.x.ToString());
                sb.Append(",");
                sb.Append(v1.y.ToString());
                sb.Append(",");
                sb.Append(perpExp[2]);
                sb.Append(",");
                sb.Append(jiaoduan[0]);
                sb.Append(",");
                sb.Append(jiaoduan[1]);
            }
            // Arc layout: fields 0-1 are the transformed point, fields 2-3 are written back below,
            // and fields 4-5 are degree angles adjusted by RotationArcAngle.
            if (strExp.StartsWith("Arc:") || strExp.StartsWith("arc:"))
            {
                v = new vertex(Convert.ToSingle(perpExp[0]), Convert.ToSingle(perpExp[1]));
                v1 = v.transform(tt);
                string[] jiaoduan = RotationArcAngle(Convert.ToSingle(perpExp[4]), Convert.ToSingle(perpExp[5]), tt);
                sb.Append(v1.x.ToString());
                sb.Append(",");
                sb.Append(v1.y.ToString());
                sb.Append(",");
                // For these four rotation types fields 2 and 3 change places; every other type
                // keeps their order.
                switch (tt)
                {
                    case(TransformType.Rotation180):
                    case(TransformType.Rotation90):
                    case(TransformType.OppRotationCounterclockwise):
                    case(TransformType.OppRotationClockwise):
                        sb.Append(perpExp[3]);
                        sb.Append(",");
                        sb.Append(perpExp[2]);
                        sb.Append(",");
                        break;
                    case(TransformType.OppReflectionHorizontal):
                    default:
                        sb.Append(perpExp[2]);
                        sb.Append(",");
                        sb.Append(perpExp[3]);
                        sb.Append(",");
                        break;
                }                
                sb.Append(jiaoduan[0]);
                sb.Append(",");
                sb.Append(jiaoduan[1]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 弧度旋转计算
        /// </summary>
        private static string[] RotationAcDbEllipseRadian(float stAngle, float edAngle, TransformType tt)
        {
            // Angles in radians. Each case shifts both angles by π or reflects them, then wraps
            // once by 2π, so results fall in [0, 2π] only when the inputs are within one turn.
            string[] angles = new string[2];
            double pi = System.Math.PI;
            double xan = 0;
            double yan = 0;
            switch (tt)
            {
                case TransformType.Rotation180:
                    // For example a start of 1.0 gives 1.0 - π ≈ -2.14, which wraps to about 4.14.
                    xan = stAngle - pi;
                    if (xan < 0) xan = xan + pi * 2;
                    yan = edAngle - pi;
                    if (yan < 0) yan = yan + pi * 2;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.OppRotationRadian:
                    angles[0] = stAngle.ToString();
                    angles[1] = edAngle.ToString();
                    break;
                case TransformType.Rotation90:
                    xan = stAngle + pi;
                    yan = edAngle + pi;
                    if (xan > pi * 2) xan = xan - pi * 2;
                    if (yan > pi * 2) yan = yan - pi * 2;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.Rotation90ACW:
                    // Negating an angle or subtracting it from a constant reverses the sweep
                    // direction, so start and end are swapped to keep the arc covering the same
                    // span.
                    xan = -stAngle;
                    yan = -edAngle;
                    if (xan < 0) xan = xan + pi * 2;
                    if (yan < 0) yan = yan + pi * 2;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppRotationCounterclockwise:
                    xan = pi - stAngle;
                    yan = pi - edAngle;
                    if (xan < 0) xan = xan + pi * 2;
                    if (yan < 0) yan = yan + pi * 2;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.Rotation180ACW:
                    xan = -stAngle;
                    yan = -edAngle;
                    if (xan < 0) xan = xan + pi * 2;
                    if (yan < 0) yan = yan + pi * 2;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppRotationClockwise:
                    xan = pi - stAngle;
                    if (xan < 0) xan = xan + pi * 2;
                    yan = pi - edAngle;
                    if (yan < 0) yan = yan + pi * 2;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppReflectionHorizontal:
                default:
                    angles[0] = stAngle.ToString();
                    angles[1] = edAngle.ToString();
                    break;
            }
            return angles;
        }
        /// <summary>
        /// 角度旋转计算
        /// </summary>
        private static string[] RotationAcDbCircleAngle(float stAngle, float edAngle, TransformType tt)
        {
            // Degree version for circles: each case adds or subtracts a multiple of 90 or reflects
            // the angle, with one wrap by 360.
            string[] angles = new string[2];
            double xan = 0;
            double yan = 0;
            switch (tt)
            {
                case TransformType.Rotation180:
                    xan = stAngle - 90;
                    if (xan < 0) xan = xan + 360;
                    yan = edAngle - 90;
                    if (yan < 0) yan = yan + 360;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.OppRotationRadian:
                    // For example 270 + 180 = 450, which is above 360 and wraps to 90.
                    xan = stAngle + 180;
                    if (xan > 360) xan = xan - 360;
                    yan = edAngle + 180;
                    if (yan > 360) yan = yan - 360;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.Rotation90:
                    xan = stAngle + 90;
                    if (xan > 360) xan = xan - 360;
                    yan = edAngle + 90;
                    if (yan > 360) yan = yan - 360;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.Rotation90ACW:
                    xan = 180 - stAngle;
                    if (xan < 0) xan = xan + 360;
                    yan = 180 - edAngle;
                    if (yan < 0) yan = yan + 360;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppRotationCounterclockwise:
                    xan = 90 - stAngle;
                    if (xan < 0) xan = xan + 360;
                    yan = 90 - edAngle;
                    if (yan < 0) yan = yan + 360;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.Rotation180ACW:
                    // No wrap is applied here; inputs in [0, 360] already give results in [0,
                    // 360].
                    xan = 360 - stAngle;
                    
                    yan = 360 - edAngle;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppRotationClockwise:
                    xan = 270 - stAngle;
                    if (xan < 0) xan = xan + 360;
                    yan = 270 - edAngle;
                    if (yan < 0) yan = yan + 360;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppReflectionHorizontal:
                default:
                    angles[0] = stAngle.ToString();
                    angles[1] = edAngle.ToString();
                    break;
            }
            return angles;
        }
        /// <summary>
        /// 弧度旋转计算
        /// </summary>
        private static string[] RotationArcAngle(float stAngle, float edAngle, TransformType tt)
        {
            // Degree version for arcs; for the same type the offsets can differ from the circle
            // helper, e.g. Rotation180 adds 90 here but subtracts 90 there.
            string[] angles = new string[2];
            double xan = 0;
            double yan = 0;
            switch (tt)
            {
                case TransformType.Rotation180:
                    xan = stAngle + 90;
                    if(xan >360) xan= xan-360;
                    yan = edAngle + 90;
                    if(yan >360) yan= yan-360;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.OppRotationRadian:
                    xan = stAngle + 180;
                    if (xan > 360) xan = xan - 360;
                    yan = edAngle + 180;
                    if (yan > 360) yan = yan - 360;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.Rotation90:
                    xan = stAngle - 90;
                    // For example a start of 30 gives 30 - 90 = -60, which wraps to 300.
                    if(xan <0) xan= xan+360;
                    yan = edAngle - 90;
                    if(yan <0) yan= yan+360;
                    angles[0] = xan.ToString();
                    angles[1] = yan.ToString();
                    break;
                case TransformType.Rotation90ACW:
                    xan = 180 - stAngle;
                    if (xan < 0) xan = xan + 360;
                    yan = 180 - edAngle;
                    if (yan < 0) yan = yan + 360;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppRotationCounterclockwise:
                    xan = 270 - stAngle;
                    if (xan < 0) xan = xan + 360;
                    yan = 270 - edAngle;
                    if (yan < 0) yan = yan + 360;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.Rotation180ACW:
                    // The reflected angles are written as end first, then start, the same swap as
                    // in the other reflecting cases.
                    xan = 360 - stAngle;
                    yan = 360 - edAngle;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppRotationClockwise:
                    // For example a start of 120 gives 90 - 120 = -30, which wraps to 330.
                    xan = 90 - stAngle;
                    if (xan < 0) xan = xan + 360;
                    yan = 90 - edAngle;
                    if (yan < 0) yan = yan + 360;
                    angles[0] = yan.ToString();
                    angles[1] = xan.ToString();
                    break;
                case TransformType.OppReflectionHorizontal:
                default:
                    angles[0] = stAngle.ToString();
                    angles[1] = edAngle.ToString();
                    break;
            }
            return angles;
        }
    }
}
