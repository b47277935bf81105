using System;
using System.Collections.Generic;
using System.Numerics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// The members of Default that its other file calls and does not hold.
/// </summary>
public static partial class Default {
    /// <summary>
    /// Turns the triples that sum to n into groups, largest value first, each group once.
    /// </summary>
    public static FSharpList<FSharpList<int>> getOptimize(IEnumerable<Tuple<int, int, int>> triples) {
        var groups = new List<FSharpList<int>>();
        foreach (var t in triples) {
            var g = ListModule.OfArray(new[] { t.Item1, t.Item2, t.Item3 });
            if (!groups.Contains(g)) groups.Add(g);
        }
        return ListModule.OfSeq(groups);
    }

    public partial class Sort {
        public Sort(string expression, int rowCount, int columnCount) {
            this.expression = expression;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
        }
    }

    public partial class Num {
        public Num(BigInteger integerPart, BigInteger dot, int digits) {
            this.integerPart = integerPart;
            this.dot = dot;
            this.digits = digits;
        }
    }

    [Serializable]
    internal class IntEquals : FSharpFunc<int, bool> {
        public int value_;

        internal IntEquals(int value_) {
            this.value_ = value_;
        }

        public override bool Invoke(int x) {
            return x == value_;
        }
    }

    [Serializable]
    internal class AboveFilter : FSharpFunc<int, bool> {
        public int p_;

        internal AboveFilter(int p_) {
            this.p_ = p_;
        }

        public override bool Invoke(int x) {
            return x > p_;
        }
    }
}

namespace Layout {
    /// <summary>
    /// The sample values of the Default module. Their first values were lost with the module's
    /// start-up code; each is now worked out from the example its Default member's note gives,
    /// when it is first read.
    /// </summary>
    internal static class PrecomputedValues {
        public static int Seed;

        public static int Dimension { get { return global::Default.InRangeCheck(5, 12); } }

        public static double MinBound { get { return 0.0; } }

        public static double MaxBound { get { return 4.0; } }

        public static double Step { get { return global::Default.Epsilon; } }

        public static Tuple<double, double> Offset {
            get { return global::Default.RegionSearch(FSharpFunc<double, double>.FromConverter(global::Default.ShiftedSquare), MinBound, MaxBound, 1.0); }
        }

        public static double[,] Coefficients { get { return new double[,] { { 2, 0, 1 }, { 1, 3, 2 }, { 1, 1, 2 } }; } }

        public static double Scale { get { return global::Default.GetD(Coefficients); } }

        public static Complex ComplexScale { get { return new Complex(MaxBound, MinBound); } }

        public static Complex ComplexOffset { get { return Complex.FromPolarCoordinates(1.0, Math.PI / 4); } }

        public static string Label { get { return "A,B,C,D"; } }

        public static byte[] Payload { get { return System.Text.Encoding.UTF8.GetBytes(Label); } }

        public static byte[] Checksum { get { return BitConverter.GetBytes(Label.GetHashCode()); } }

        public static BigInteger LargeBase { get { return BigInteger.Pow(2, 64); } }

        public static BigInteger LargeModulus { get { return BigInteger.Pow(10, 9) + 7; } }

        public static BigInteger LargeExponent { get { return BigInteger.ModPow(LargeBase, 65537, LargeModulus); } }

        public static global::Default.Num Numeric { get { return global::Default.Div(22, 7, 3); } }
    }
}
