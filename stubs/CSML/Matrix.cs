// Stands in for the CSML matrix library (not served): the members TessBed calls, handing the
// storage on to MathNet.Numerics. Indexes start at 1, and entries read back as complex numbers.
using MathNet.Numerics.LinearAlgebra;

namespace CSML
{
    public class Complex
    {
        public double Re;
        public double Im;

        public Complex(double re, double im)
        {
            Re = re;
            Im = im;
        }
    }

    public class Matrix
    {
        private readonly Matrix<double> _m;

        public Matrix(double[,] values)
        {
            _m = Matrix<double>.Build.DenseOfArray(values);
        }

        public int RowCount { get { return _m.RowCount; } }
        public int ColumnCount { get { return _m.ColumnCount; } }

        public Complex this[int row, int column]
        {
            get { return new Complex(_m[row - 1, column - 1], 0); }
        }
    }
}
