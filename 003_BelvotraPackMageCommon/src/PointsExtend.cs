/*
 * Plane vector helpers for segments. They scale a vector to a length, find a point at a set
 * distance along a segment, and build the four-corner outline around a segment at a given
 * half-width. Distance is an extension on PointF and is used by RayLine, and Angle converts
 * between degrees and radians.
 */
using System;

using System.Drawing;


namespace Belvotra.PackMage.Common
{
    #region 线条矢量模型计算

    class PointsTools
    {
        /// <summary>
        /// 获取指定点的单位矢量
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static PointF RayLine(PointF pt, float length)
        {
            PointF pf = new PointF();
            // Scales the vector to the given length, which is a unit vector only when length is 1.
            // Example: (3,4) with length 10 gives (6,8). A zero vector divides by zero and yields
            // NaN coordinates.
            float val = (float)(length / Math.Sqrt(pt.X * pt.X + pt.Y * pt.Y));
            pf.X = pt.X * val;
            pf.Y = pt.Y * val;
            return pf;
        }
        /// <summary>
        /// 指定线条上距离起始点一定距离的坐标
        /// </summary>
        /// <param name="stp"></param>
        /// <param name="edp"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static PointF RayLine(PointF stp, PointF edp, float length)
        {
            // Moves from stp toward edp by length. A length above the distance goes past edp, and
            // a negative length goes backward. Example: (0,0) to (0,5) with length 2 gives (0,2).
            float val = length / stp.Distance(edp);
            PointF pf = new PointF();
            pf.X = val * (edp.X - stp.X) + stp.X;
            pf.Y = val * (edp.Y - stp.Y) + stp.Y;
            return pf;
        }
        /// <summary>
        /// 两点线的垂直向量
        /// </summary>
        /// <param name="stp"></param>
        /// <param name="edp"></param>
        /// <returns></returns>
        public static PointF PerpendicularVector(PointF stp, PointF edp)
        {
            // Turns the direction (dx,dy) by 90 degrees to (dy,-dx). Example: (0,0) to (10,0)
            // gives (0,-10).
            return new PointF(edp.Y - stp.Y, stp.X - edp.X);//向量
        }
        /// <summary>
        /// 指定线条的矩形区域
        /// </summary>
        /// <param name="stp"></param>
        /// <param name="edp"></param>
        /// <param name="band">矩形线宽</param>
        /// <returns></returns>
        public static PointF[] LineContour(PointF stp, PointF edp, float band = 1)
        {
            PointF perpVecA = PerpendicularVector(stp, edp);//矢量方向
            // Swapping the points gives the exact opposite vector, so pa and pb offset the segment
            // equally to both sides.
            PointF perpVecB = PerpendicularVector(edp, stp);//相反方向
            PointF pa = RayLine(perpVecA, band);//方向向量单位化
            PointF pb = RayLine(perpVecB, band);

            PointF[] pts = new PointF[4];

            //矩形范围内
            pts[0].X = stp.X + pa.X;
            // Corners run stp+pa, edp+pa, edp+pb, stp+pb, which closes a loop 2*band wide around
            // the segment. Example: (0,0)-(10,0) with band 1 gives (0,-1), (10,-1), (10,1), (0,1).
            pts[0].Y = stp.Y + pa.Y;
            pts[1].X = edp.X + pa.X;
            pts[1].Y = edp.Y + pa.Y;
            pts[2].X = edp.X + pb.X;
            pts[2].Y = edp.Y + pb.Y;
            pts[3].X = stp.X + pb.X;
            pts[3].Y = stp.Y + pb.Y;

            return pts;
        }
    }
    #endregion

    #region 基本的线条计算.计算两点之间的距离
    public static class PointsStaticClass
    {
        /// <summary>
        /// 获取两点之间的距离
        /// </summary>
        /// <param name="firstPt">线条第一点</param>
        /// <param name="secondPt">线条第二点</param>
        /// <returns></returns>
        public static float Distance(this PointF firstPt, PointF secondPt)
        {
            // The squared differences are computed in float and only widened to double for the
            // square root.
            return (float)Math.Sqrt((double)((firstPt.X - secondPt.X) * (firstPt.X - secondPt.X) + (firstPt.Y - secondPt.Y) * (firstPt.Y - secondPt.Y)));
        }
    }
    /// <summary>
    /// 角度计算.
    /// </summary>
    public class Angle
    {
        /// <summary>
        /// Overloads for float and double degrees and radians, each using the factor PI/180 or its
        /// inverse.
        /// </summary>
        public static float ConvertToRadian(float angle) { return (float)(Math.PI * angle / 180.0); }
        public static double ConvertToRadian(double angle) { return (double)(Math.PI * angle / 180.0); }
        public static float ConvertToAngle(float radian) { return (float)(radian * 180.0 / Math.PI); }
        public static double ConvertToAngle(double radian) { return (double)(radian * 180.0 / Math.PI); }
    }
    #endregion
}
