using System;
using MathNet.Numerics.LinearAlgebra.Double;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// Affine steps on a point matrix whose rows are x, y, 1 (homogeneous points).
    /// </summary>
    public static class ExMarix
    {
        /// <summary>Turns every point by the angle (degrees) about (cx, cy).</summary>
        public static DenseMatrix ExRotate(DenseMatrix pts, double cx, double cy, double angle)
        {
            double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            DenseMatrix m = DenseMatrix.OfArray(new double[,] {
                { cos, sin, 0 },
                { -sin, cos, 0 },
                { cx - cx * cos + cy * sin, cy - cx * sin - cy * cos, 1 } });
            return (DenseMatrix)(pts * m);
        }

        /// <summary>Moves every point by (dx, dy).</summary>
        public static DenseMatrix ExOffset(DenseMatrix pts, double dx, double dy)
        {
            DenseMatrix m = DenseMatrix.OfArray(new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { dx, dy, 1 } });
            return (DenseMatrix)(pts * m);
        }
    }
}
