using Microsoft.FSharp.Collections;

namespace Belvotra.PackMage.FSharp
{
    /// <summary>
    /// Determinants and block copies for the float matrices of Layout.Closures.
    /// </summary>
    public static class Maths
    {
        public static float Det2(float[,] d)
        {
            return d[0, 0] * d[1, 1] - d[0, 1] * d[1, 0];
        }

        public static float Det3(float[,] d)
        {
            return d[0, 0] * (d[1, 1] * d[2, 2] - d[1, 2] * d[2, 1])
                 - d[0, 1] * (d[1, 0] * d[2, 2] - d[1, 2] * d[2, 0])
                 + d[0, 2] * (d[1, 0] * d[2, 1] - d[1, 1] * d[2, 0]);
        }

        /// <summary>
        /// Expansion along row 0 over the 3x3 minors.
        /// </summary>
        public static float Det4(float[,] d)
        {
            var minor = new Layout.Closures.SubMatrixSplitter();
            return d[0, 0] * Det3(minor.Invoke(d, 0)) - d[0, 1] * Det3(minor.Invoke(d, 1))
                 + d[0, 2] * Det3(minor.Invoke(d, 2)) - d[0, 3] * Det3(minor.Invoke(d, 3));
        }

        /// <summary>
        /// Fills dst from src, starting at row r and column c of src.
        /// </summary>
        public static void Copy2D(float[,] src, float[,] dst, int r, int c)
        {
            for (int i = 0; i < dst.GetLength(0); i++)
                for (int j = 0; j < dst.GetLength(1); j++)
                    dst[i, j] = src[r + i, c + j];
        }

        /// <summary>
        /// Determinant of a square matrix of any size; an empty one gives 1.
        /// </summary>
        public static float GetD(float[,] d)
        {
            int n = d.GetLength(0);
            var cols = ListModule.OfSeq(System.Linq.Enumerable.Range(0, n));
            return new Layout.Closures.ListDeterminantFolder(d, n).Invoke(0, cols);
        }
    }
}
