/*
 * Numeric helpers, most of them built from closure objects that capture their inputs in fields.
 * RegionSearch probes a function's slope at both ends of an interval and bisects (LinearBisect,
 * RegionSetSearch) to find where the function stays at or below a level y. Determinants come from
 * fixed formulas up to 4×4, from pivot splitting (GetD) and from expansion over free columns
 * (GetDetValue). Other parts compare tuples lexicographically, find primes, factors and divisors,
 * split a target sum into triples after a greedy prefix, count sheet layouts with Sort, and divide
 * into Num. Closures that work together share mutable state through FSharpRef cells handed to them
 * (res_, tmp_, prefix_).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Numerics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Default {
    /// <summary>
    /// Sign of (x2 - y)(y - x1). With x1 &lt; x2 it is 1 strictly inside the range, 0 at either end
    /// and -1 outside. For x1 = 3, x2 = 9: y = 5 gives 4·2 = 8, so 1; y = 10 gives -1·7, so -1. The
    /// product uses int arithmetic, which is unchecked by default, so inputs far apart can wrap and
    /// flip its sign.
    /// </summary>
    public static int InRangeSign(int x1, int x2, int y) {
        return Math.Sign((x2 - y) * (y - x1));
    }

    /// <summary>
    /// Combines the in-range signs of a and b against the fixed range 3..9 as Sign(s_a + s_b + 1).
    /// The result is 1 when the two signs sum to 0 or more, 0 when they sum to -1, and -1 when both
    /// values lie outside. Example a = 5, b = 12: 1 + (-1) + 1 = 1, so 1; a = 3, b = 12: 0 - 1 + 1
    /// = 0, so 0.
    /// </summary>
    public static int InRangeCheck(int a, int b) {
        FSharpFunc<int, int> inRange;
        int low = 3;
        int high = 9;
        // FixedRangeSign captures low and high, so each Invoke below computes InRangeSign(3, 9,
        // value).
        inRange = new FixedRangeSign(low, high);
        int first = inRange.Invoke(a);
        int second = inRange.Invoke(b);
        return Math.Sign(first + second + 1);
    }

    /// <summary>
    /// Same combination as InRangeCheck, but the range comes from the caller. Each inner sign is
    /// written as (v - x1)(x2 - v), the same product InRangeSign uses. For x1 = 0, x2 = 10, a = 4,
    /// b = 10: 1 + 0 + 1 = 2, so 1.
    /// </summary>
    public static int SignSumInRange(int x1, int x2, int a, int b) {
        return Math.Sign(Math.Sign((a - x1) * (x2 - a)) + Math.Sign((b - x1) * (x2 - b)) + 1);
    }

    /// <summary>
    /// Gives the same result as SignSumInRange; only the parameter order differs, with the two
    /// tested values placed before the range ends.
    /// </summary>
    public static int SignSumInRangeAlt(int a, int b, int x1, int x2) {
        return Math.Sign(Math.Sign((a - x1) * (x2 - a)) + Math.Sign((b - x1) * (x2 - b)) + 1);
    }

    /// <summary>
    /// This and the other CompilationMapping(Value) properties below return fields of
    /// Layout.PrecomputedValues each time they are read; they compute nothing here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int FirstResult {
        get {
            return Layout.PrecomputedValues.Dimension;
        }
    }

    /// <summary>
    /// Step used by IsIncreasing: f counts as increasing at x only if f(x) &lt; f(x + 1e-5).
    /// </summary>
    public static double Epsilon {
        [DebuggerNonUserCode]
        get {
            return 1e-05;
        }
    }

    /// <summary>
    /// Depth cap for LinearBisect and RegionSetSearch. Ten halvings shrink an interval to 1/1024 of
    /// its width.
    /// </summary>
    public static int divN {
        [DebuggerNonUserCode]
        get {
            return 10;
        }
    }

    /// <summary>
    /// (x - 2)², zero at 2 and rising on both sides. ShiftedSquareFunc wraps it as an FSharpFunc.
    /// </summary>
    public static double ShiftedSquare(double x) {
        return (x - 2) * (x - 2);
    }

    /// <summary>
    /// Returns the sub-interval of [x1, x2] where fx stays at or below y, chosen by the slope of fx
    /// at each end. Increasing at both ends gives (x1, crossing), decreasing at both gives
    /// (crossing, x2), and decreasing then increasing hands the valley to RegionSetSearch. Failures
    /// go through Operators.FailWith, which throws, so each failing branch ends the call.
    /// </summary>
    public static Tuple<double, double> RegionSearch(FSharpFunc<double, double> fx, double x1, double x2, double y) {
        // The three closures share fx and y. RegionSetSearch receives the slope test and the
        // bisector so it can reuse them on sub-intervals.
        FSharpFunc<Tuple<FSharpFunc<double, double>, double>, bool> inOrDecrease = new IsIncreasing();
        FSharpFunc<Tuple<double, double, double, double, bool, int>, FSharpOption<double>> linearV = new LinearBisect(y, fx);
        FSharpFunc<Tuple<double, double, double, double, int>, FSharpSet<double>> getValues = new RegionSetSearch(y, fx, inOrDecrease, linearV);
        // x1 must be strictly below x2. An empty or reversed interval throws before fx is
        // evaluated.
        if (x1 < x2) {
        }
        else {
            Operators.FailWith<Unit>("所给的区间不正确");
        }
        double f_x1;
        double f_x2;
        f_x1 = fx.Invoke(x1);
        f_x2 = fx.Invoke(x2);
        bool aboveBoth;
        // When y is at or above both end values, the whole interval is returned before any slope
        // probe.
        if (y >= f_x1) {
            aboveBoth = y >= f_x2;
        }
        else {
            aboveBoth = false;
        }
        if (aboveBoth) {
            return new Tuple<double, double>(x1, x2);
        }
        bool bIsIn;
        bool bIsOut;
        // Slope probes at each end. A flat end counts as not increasing.
        bIsIn = inOrDecrease.Invoke(new Tuple<FSharpFunc<double, double>, double>(fx, x1));
        bIsOut = inOrDecrease.Invoke(new Tuple<FSharpFunc<double, double>, double>(fx, x2));
        bool concave;
        // Increasing at x1 but not increasing at x2 is rejected with an exception.
        if (bIsIn) {
            concave = !bIsOut;
        }
        else {
            concave = false;
        }
        if (concave) {
            Operators.FailWith<Unit>("函数不正确");
        }
        bool noResult;
        // With both ends sloping the same way, a y at or below the smaller end value counts as no
        // result and throws. Example fx = x² on [1, 3] with y = 0.5: the end values are 1 and 9,
        // both ends rise, and 0.5 ≤ 1, so the call throws.
        if (bIsIn == bIsOut) {
            noResult = y <= Math.Min(f_x1, f_x2);
        }
        else {
            noResult = false;
        }
        if (noResult) {
            Operators.FailWith<Unit>("找不到结果");
        }
        bool increasing;
        // Both ends increasing: the part at or below y runs from x1 up to where fx reaches y.
        // Example x² on [1, 3] with y = 4: LinearBisect hits 2 exactly at its first midpoint, so
        // the result is (1, 2).
        if (bIsIn) {
            increasing = bIsOut;
        }
        else {
            increasing = false;
        }
        if (increasing) {
            return new Tuple<double, double>(x1, linearV.Invoke(new Tuple<double, double, double, double, bool, int>(x1, x2, f_x1, f_x2, bIsIn, 0)).Value);
        }
        bool decreasing;
        // Both ends decreasing is the mirror image: the part at or below y runs from the crossing
        // to x2.
        if (!bIsIn) {
            decreasing = !bIsOut;
        }
        else {
            decreasing = false;
        }
        if (decreasing) {
            return new Tuple<double, double>(linearV.Invoke(new Tuple<double, double, double, double, bool, int>(x1, x2, f_x1, f_x2, bIsIn, 0)).Value, x2);
        }
        FSharpSet<double> ret;
        // Only the decreasing-then-increasing case reaches this point. RegionSetSearch returns the
        // distinct crossing points it found.
        ret = getValues.Invoke(new Tuple<double, double, double, double, int>(x1, x2, f_x1, f_x2, 0));
        // Count - 1 picks the case. One crossing is paired with an end, two crossings bound the
        // valley, and an empty set or a larger one throws.
        switch (ret.Count - 1) {
            case 0:
                // With one crossing, the end values decide which end joins it. If f_x1 < f_x2, x1
                // stays as the left bound; if f_x1 > f_x2, x2 stays as the right bound. Equal end
                // values throw.
                if (f_x1 < f_x2) {
                    return new Tuple<double, double>(x1, ret.MinimumElement);
                }
                else if (f_x1 > f_x2) {
                    return new Tuple<double, double>(ret.MinimumElement, x2);
                }
                else {
                    return Operators.FailWith<Tuple<double, double>>("找不到结果");
                }
            case 1:
                // Two crossings: the smaller and the larger bound the valley. Example:
                // ShiftedSquare on [0, 4] with y = 1 finds the crossings 1 and 3, giving (1, 3).
                return new Tuple<double, double>(ret.MinimumElement, ret.MaximumElement);

            default:
                return Operators.FailWith<Tuple<double, double>>("找不到结果");
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static Tuple<double, double> region {
        get {
            return Layout.PrecomputedValues.Offset;
        }
    }

    /// <summary>
    /// Counts pieces w wide and h high laid unrotated on a W×H sheet, labelled "A". H/h is passed
    /// first and W/w second, the order Merg reads as rows and columns. Example W = 10, H = 7, w =
    /// 3, h = 2: 3 by 3, so 9 pieces.
    /// </summary>
    public static Sort SortW(int W, int H, int w, int h) {
        int a = W;
        int b = H;
        return new Sort("A", b / h, a / w);
    }

    /// <summary>
    /// Same count with each piece turned, labelled "B": H/w and W/h. For a 10×7 sheet with 3×2
    /// pieces this gives 2 by 5, 10 pieces, one more than SortW's 9.
    /// </summary>
    public static Sort SortH(int W, int H, int w, int h) {
        int a = W;
        int b = H;
        return new Sort("B", b / w, a / h);
    }

    /// <summary>
    /// True only when neither orientation fits a single piece. Integer division makes a factor 0
    /// whenever a piece side is longer than the sheet side it is divided into. Example: a 5×4 sheet
    /// with a 6×2 piece gives 5/6 = 0, and 5/2·(4/6) = 2·0 = 0, so the result is true.
    /// </summary>
    public static bool IsZero(int W, int H, int w, int h) {
        int a = W;
        int b = H;
        int sum;
        sum = a / w * (b / h);
        if (sum == 0) {
            return a / h * (b / w) == 0;
        }
        return false;
    }

    /// <summary>
    /// ad - bc, read from the top-left four entries.
    /// </summary>
    public static double Det2(double[,] det) {
        return det[0, 0] * det[1, 1] - det[0, 1] * det[1, 0];
    }

    /// <summary>
    /// Rule of Sarrus on the top-left 3×3 block: three products along the down-right diagonals,
    /// with wrap-around, minus the three along the down-left diagonals.
    /// </summary>
    public static double Det3(double[,] det) {
        return det[0, 0] * det[1, 1] * det[2, 2] + det[1, 0] * det[2, 1] * det[0, 2] + det[2, 0] * det[0, 1] * det[1, 2] - det[0, 2] * det[1, 1] * det[2, 0] - det[1, 2] * det[2, 1] * det[0, 0] - det[2, 2] * det[0, 1] * det[1, 0];
    }

    /// <summary>
    /// Determinant of the 3×3 minor that remains after dropping row 0 and column jumpC of a 4×4
    /// array. MinorEntry maps minor coordinates to array positions, and the sum is Det3's Sarrus
    /// formula applied to those entries.
    /// </summary>
    public static double Det3Skipping(double[,] det, int jumpC) {
        FSharpFunc<Tuple<int, int>, double> v;
        v = new MinorEntry(det, jumpC);

        return v.Invoke(new Tuple<int, int>(0, 0)) * v.Invoke(new Tuple<int, int>(1, 1)) * v.Invoke(new Tuple<int, int>(2, 2)) + v.Invoke(new Tuple<int, int>(1, 0)) * v.Invoke(new Tuple<int, int>(2, 1)) * v.Invoke(new Tuple<int, int>(0, 2)) + v.Invoke(new Tuple<int, int>(2, 0)) * v.Invoke(new Tuple<int, int>(0, 1)) * v.Invoke(new Tuple<int, int>(1, 2)) - v.Invoke(new Tuple<int, int>(0, 2)) * v.Invoke(new Tuple<int, int>(1, 1)) * v.Invoke(new Tuple<int, int>(2, 0)) - v.Invoke(new Tuple<int, int>(1, 2)) * v.Invoke(new Tuple<int, int>(2, 1)) * v.Invoke(new Tuple<int, int>(0, 0)) - v.Invoke(new Tuple<int, int>(2, 2)) * v.Invoke(new Tuple<int, int>(0, 1)) * v.Invoke(new Tuple<int, int>(1, 0));
    }

    public static double Det4(double[,] det) {
        // Laplace expansion along row 0 with signs +, -, +, -. Each entry is multiplied by the
        // minor Det3Skipping builds without that entry's column.
        return det[0, 0] * Det3Skipping(det, 0) - det[0, 1] * Det3Skipping(det, 1) + det[0, 2] * Det3Skipping(det, 2) - det[0, 3] * Det3Skipping(det, 3);
    }

    /// <summary>
    /// Determinant of a square array of any size. Non-square input throws, sizes 1 to 4 use the
    /// fixed formulas, and larger arrays are reduced by SubMatrixSplitter one pivot step at a time.
    /// A 0×0 array gives 0, because the splitter finds no pivot and returns four zero blocks.
    /// </summary>
    public static double GetD(double[,] det) {
        if (Array2DModule.Length1(det) != Array2DModule.Length2(det)) {
            Operators.FailWith<Unit>("数组必需是方阵!");
        }
        // sub is the splitter. RecursiveDeterminant holds it and calls itself on every block the
        // split returns.
        FSharpFunc<double[,], FSharpFunc<int, Tuple<double[,], double[,], double[,], double[,]>>> sub = new SubMatrixSplitter();
        FSharpFunc<double[,], double> determinant = new RecursiveDeterminant(sub);
        return determinant.Invoke(det);
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static double[,] arr2D {
        get {
            return Layout.PrecomputedValues.Coefficients;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static double SampleValue {
        get {
            return Layout.PrecomputedValues.Scale;
        }
    }

    /// <summary>
    /// Determinant by expansion row by row over the columns still free, each term signed by its
    /// column's position among the free ones. It visits every permutation, so the work grows
    /// factorially with the size. Non-square input throws, and a 0×0 array gives 1, because the
    /// expansion with no rows left returns one.
    /// </summary>
    public static double GetDetValue(double[,] det) {
        double zero;
        double one;
        // zero and one are handed to DetExpansion as the starting value of each sum and the value
        // of an empty product.
        zero = 0;
        one = 1;
        if (Array2DModule.Length1(det) != Array2DModule.Length2(det)) {
            Operators.FailWith<Unit>("数组必需是方阵!");
        }
        int len;
        len = Array2DModule.Length1(det);
        FSharpFunc<FSharpList<int>, FSharpFunc<int, FSharpList<int>>> remove = new ExceptIndexList();
        // getColumn uses remove to take the used columns out of 0..len-1, and sub calls getColumn
        // to sign each term.
        FSharpFunc<FSharpList<int>, FSharpFunc<int, int>> getColumn = new PermutationCounter(len, remove);
        FSharpFunc<FSharpList<int>, FSharpFunc<int, double>> sub = new DetExpansion(det, zero, one, len, getColumn);
        // The expansion starts with no columns used and all len rows still to expand. InvokeFast
        // passes both curried arguments at once.
        return FSharpFunc<FSharpList<int>, int>.InvokeFast<double>(sub, FSharpList<int>.Empty, len);
    }

    /// <summary>
    /// Lexicographic comparison of the pairs (a1, b1) and (a2, b2): the first components decide
    /// unless they tie. Example: (2, 9) vs (3, 0) gives -1; (2, 9) vs (2, 4) gives 1.
    /// </summary>
    public static int Compare2(int a1, int b1, int a2, int b2) {
        switch (a1.CompareTo(a2)) {
            case 0:
                return b1.CompareTo(b2);
            default:
                int cmp;
                cmp = a1.CompareTo(a2);
                return cmp;
        }
    }

    /// <summary>
    /// Extends Compare2 with a third component that only breaks a full tie of the first two.
    /// Compare4 and Compare5 stack one more level each in the same way.
    /// </summary>
    public static int Compare3(int a1, int b1, int c1, int a2, int b2, int c2) {
        switch (Compare2(a1, b1, a2, b2)) {
            case 0:
                return c1.CompareTo(c2);
            default:
                int cmp;
                cmp = Compare2(a1, b1, a2, b2);
                return cmp;
        }
    }

    public static int Compare4(int a1, int b1, int c1, int d1, int a2, int b2, int c2, int d2) {
        switch (Compare3(a1, b1, c1, a2, b2, c2)) {
            case 0:
                return d1.CompareTo(d2);
            default:
                int cmp;
                cmp = Compare3(a1, b1, c1, a2, b2, c2);
                return cmp;
        }
    }

    public static int Compare5(int a1, int b1, int c1, int d1, int e1, int a2, int b2, int c2, int d2, int e2) {
        switch (Compare4(a1, b1, c1, d1, a2, b2, c2, d2)) {
            case 0:
                return e1.CompareTo(e2);
            default:
                int cmp;
                cmp = Compare4(a1, b1, c1, d1, a2, b2, c2, d2);
                return cmp;
        }
    }

    /// <summary>
    /// Lexicographic comparison of two lists of equal length. Unequal lengths throw, and two empty
    /// lists compare as 0. Example: [1; 5; 2] vs [1; 3; 9] returns 1, decided at index 1.
    /// </summary>
    public static int CompareN(FSharpList<int> list1, FSharpList<int> list2) {
        if (list1.Length == list2.Length) {
        }
        else {
            Operators.FailWith<Unit>("两个比较的因子长度不一!");
        }
        FSharpFunc<int, int> compareFrom = new ListComparer(list1, list2);
        return compareFrom.Invoke(0);
    }

    /// <summary>
    /// Trial division from 2 up to n/2 in PrimeTest. For n of 1 or less, 2 already exceeds n/2, so
    /// the result is true. 2 and 3 pass the same way, and 9 fails at divisor 3.
    /// </summary>
    public static bool IsPrime(int n) {
        FSharpFunc<int, bool> test = new PrimeTest(n);
        return test.Invoke(2);
    }

    /// <summary>
    /// Lazy sequence of the values in 2..n that IsPrime accepts, each tested as enumeration reaches
    /// it. It is empty for n below 2, and n = 10 yields 2, 3, 5, 7.
    /// </summary>
    public static IEnumerable<int> GetPrimes(int n) {
        return new PrimeSequence(n, 0, null, 0, 0);
    }

    /// <summary>
    /// Prime factors in rising order with repeats, computed by FactorizationFunc starting at
    /// divisor 2. Example: 60 gives [2; 2; 3; 5], and 1 gives an empty list.
    /// </summary>
    public static FSharpList<int> Factorization(int n) {
        FSharpFunc<int, FSharpFunc<int, FSharpList<int>>> factorization = new FactorizationFunc();
        return FSharpFunc<int, int>.InvokeFast<FSharpList<int>>(factorization, n, 2);
    }

    /// <summary>
    /// All divisors of n, sorted, found in pairs (x, n/x) for x from 1 up to the floor of √n.
    /// Example 12: m = 3, the pairs are (1, 12), (2, 6), (3, 4), sorted to [1; 2; 3; 4; 6; 12]. For
    /// a square such as 36, the root 6 is listed twice.
    /// </summary>
    public static FSharpList<int> GetComposite(int n) {
        int m;
        m = (int) Math.Sqrt((double)n);
        FSharpFunc<int, FSharpList<int>> divisors = new CompositeList(n, m);
        return ListModule.Sort(divisors.Invoke(1));
    }

    /// <summary>
    /// Same pairs as GetComposite, built as a sequence and sorted with SeqModule.Sort.
    /// </summary>
    public static IEnumerable<int> GetComposite2(int n) {
        int m;
        m = (int) Math.Sqrt((double)n);
        FSharpFunc<int, IEnumerable<int>> divisors = new CompositeSequence(n, m);
        return SeqModule.Sort(divisors.Invoke(1));
    }

    /// <summary>
    /// Keeps the values of area no larger than n, ordered largest first, forms every triple from
    /// them that sums to n in non-increasing order, and passes those triples to getOptimize.
    /// </summary>
    public static FSharpList<FSharpList<int>> PartitionOptimal(IEnumerable<int> area, int n) {
        IEnumerable<int> nums;
        // SortBy with NegateFunc's key -x gives descending order. Example: [2; 7; 12; 5] with n =
        // 10 becomes 7, 5, 2.
        nums = SeqModule.SortBy<int, int>(new NegateFunc(), SeqModule.Filter<int>(new UpperBoundFilter(n), area));
        IEnumerable<Tuple<int, int, int>> a;
        // The triple sequence is lazy, and each of its nested loops enumerates nums again.
        a = new TripleSumSequence(n, nums, 0, 0, 0, null, null, null, 0, null);
        return getOptimize(a);
    }

    /// <summary>
    /// Uses the same filtering and descending order as PartitionOptimal. GreedyPartitioner then
    /// moves the largest fitting value into a shared prefix until PartitionOptimal returns
    /// something for what is left of n. Example area [7; 5; 3; 2], n = 20: no triple sums to 20. If
    /// PartitionOptimal then returns an empty list, 7 joins the prefix and the search moves to 13,
    /// where (7, 3, 3) and (5, 5, 3) qualify.
    /// </summary>
    public static FSharpList<FSharpList<int>> PartitionGreedy(IEnumerable<int> area, int n) {
        IEnumerable<int> nums;
        nums = SeqModule.SortBy<int, int>(new NegateFunc2(), SeqModule.Filter<int>(new UpperBoundFilter2(n), area));
        FSharpFunc<IEnumerable<int>, FSharpFunc<int, Tuple<IEnumerable<int>, int>>> getMax = new SplitPrefixFunc();
        FSharpRef<FSharpList<int>> prefix;
        // Each call gets a fresh prefix cell. GreedyPartitioner appends to it and PrefixAppender
        // reads it, so one call's results never carry another call's prefix.
        prefix = Operators.Ref<FSharpList<int>>(FSharpList<int>.Empty);
        FSharpFunc<IEnumerable<int>, FSharpFunc<int, FSharpList<FSharpList<int>>>> fenTie = new GreedyPartitioner(getMax, prefix);
        return FSharpFunc<IEnumerable<int>, int>.InvokeFast<FSharpList<FSharpList<int>>>(fenTie, nums, n);
    }

    /// <summary>
    /// Minimum shortening used by MinDifferenceFilter: a candidate list must be at least 2 shorter
    /// than the reference length.
    /// </summary>
    public static int diffN {
        [DebuggerNonUserCode]
        get {
            return 2;
        }
    }

    /// <summary>
    /// Returns the greedy partition tagged 0. When every list in it has at least three values, it
    /// also adds alternatives for the targets p + 1 and p + 2, tagged 1 and 2. len, the length of
    /// the greedy result's first list, is the reference those alternatives must undercut by diffN.
    /// </summary>
    public static FSharpList<Tuple<FSharpList<FSharpList<int>>, int>> GetAllFenTie(int p, IEnumerable<int> list) {
        FSharpTypeFunc getLen = new LengthTypeFunc();
        FSharpList<FSharpList<int>> fen;
        fen = PartitionGreedy(list, p);
        int len;
        // Specialize<int>() builds a LengthGetter<int>. It yields 0 for an empty fen, and then no
        // alternative can pass MinDifferenceFilter, because 0 minus any length is below 2.
        len = ((FSharpFunc<FSharpList<FSharpList<int>>, int>)getLen.Specialize<int>()).Invoke(fen);
        FSharpFunc<Unit, FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>> restFen = new AllPartitionsFunc(p, list, getLen, len);
        // Any greedy list with fewer than three values ends the search with the greedy result
        // alone.
        if (ListModule.Exists(new ShortListFilter(), fen)) {
            return FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Cons(new Tuple<FSharpList<FSharpList<int>>, int>(fen, 0), FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Empty);
        }
        // restFen runs only here, after the short-list check has passed.
        return ListModule.Append(FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Cons(new Tuple<FSharpList<FSharpList<int>>, int>(fen, 0), FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Empty), restFen.Invoke(null));
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static Complex SampleComplex {
        get {
            return Layout.PrecomputedValues.ComplexScale;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static double ValueA {
        get {
            return Layout.PrecomputedValues.MinBound;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static double ValueB {
        get {
            return Layout.PrecomputedValues.MaxBound;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static double mode1 {
        get {
            return Layout.PrecomputedValues.Step;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static Complex angle {
        get {
            return Layout.PrecomputedValues.ComplexOffset;
        }
    }

    public static byte bbyyte {
        [DebuggerNonUserCode]
        get {
            return 9;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static string inddd {
        get {
            return Layout.PrecomputedValues.Label;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static byte[] byte1 {
        get {
            return Layout.PrecomputedValues.Payload;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static byte[] byte2 {
        get {
            return Layout.PrecomputedValues.Checksum;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static BigInteger BigValue1 {
        get {
            return Layout.PrecomputedValues.LargeBase;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static BigInteger BigValue2 {
        get {
            return Layout.PrecomputedValues.LargeModulus;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static BigInteger BigValue3 {
        get {
            return Layout.PrecomputedValues.LargeExponent;
        }
    }

    /// <summary>
    /// Long division to dig decimal places, truncated. The whole part is a / b, and the fraction is
    /// the remainder scaled by 10^dig and then divided by b. Example Div(22, 7, 3): the whole part
    /// is 3 and the fraction is 1·1000 / 7 = 142, which Num shows as 3.142. b = 0 throws
    /// DivideByZeroException from the BigInteger division.
    /// </summary>
    public static Num Div(int a, int b, int dig) {
        BigInteger scale = BigInteger.Pow(new BigInteger(10), dig);
        BigInteger dividend = new BigInteger(a);
        BigInteger divisor = new BigInteger(b);
        BigInteger integerPart = dividend / divisor;
        // Scaling the remainder before dividing keeps the digits that a / b drops. With a = 1, b =
        // 40, dig = 3 it gives 1000 / 40 = 25, which Num pads to 025.
        BigInteger fraction = dividend % divisor * scale / divisor;
        return new Num(integerPart, fraction, dig);
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static Num DivisionResult {
        get {
            return Layout.PrecomputedValues.Numeric;
        }
    }

    /// <summary>
    /// Runs once before Default's statics are first used. It stores 0 in
    /// Layout.PrecomputedValues.Seed and reads it back, discarding the value read.
    /// </summary>
    static Default() {
        Layout.PrecomputedValues.Seed = 0;
        _ = Layout.PrecomputedValues.Seed;
    }

    /// <summary>
    /// Closure for InRangeSign with the range ends captured in x1_ and x2_, so Invoke takes only
    /// the tested value.
    /// </summary>
    [Serializable]
    internal class FixedRangeSign : FSharpFunc<int, int> {
        public override int Invoke(int y) {
            return Default.InRangeSign(x1_, x2_, y);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int x1_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int x2_;

        internal FixedRangeSign(int x1_, int x2_) {
            this.x1_ = x1_;
            this.x2_ = x2_;
        }
    }

    /// <summary>
    /// Slope probe: compares f at x with f one Epsilon to the right. Equal values count as not
    /// increasing.
    /// </summary>
    [Serializable]
    internal class IsIncreasing : FSharpFunc<Tuple<FSharpFunc<double, double>, double>, bool> {
        internal IsIncreasing() {
        }

        public override bool Invoke(Tuple<FSharpFunc<double, double>, double> tupledArg) {
            FSharpFunc<double, double> f;
            double x;
            f = tupledArg.Item1;
            x = tupledArg.Item2;
            return f.Invoke(x) < f.Invoke(x + Default.Epsilon);
        }
    }

    /// <summary>
    /// Bisection for the point between x1 and x2 where fx equals y_, taking fx to run the way the
    /// increasing flag says. It loops rather than recursing, replacing the tuple at each step. It
    /// returns None when y_ lies outside the end values, so callers can tell a miss from a hit.
    /// </summary>
    [Serializable]
    internal class LinearBisect : FSharpFunc<Tuple<double, double, double, double, bool, int>, FSharpOption<double>> {
        public override FSharpOption<double> Invoke(Tuple<double, double, double, double, bool, int> tupledArg) {
            while (true) {
                double x1 = tupledArg.Item1;
                double x2 = tupledArg.Item2;
                double f1 = tupledArg.Item3;
                double f2 = tupledArg.Item4;
                bool increasing = tupledArg.Item5;
                int depth = tupledArg.Item6;
                // Exact hits at either end are returned before any midpoint is computed.
                if (y_ == f1)
                    return FSharpOption<double>.Some(x1);
                if (y_ == f2)
                    return FSharpOption<double>.Some(x2);
                // A y_ outside [min(f1, f2), max(f1, f2)] gives None.
                if (y_ < Math.Min(f1, f2) || y_ > Math.Max(f1, f2))
                    return FSharpOption<double>.None;
                double mid = (x1 + x2) / 2;
                double fMid = fx_.Invoke(mid);
                // At depth divN the interval has been halved ten times, and its midpoint is
                // returned as the answer.
                if (depth >= Default.divN)
                    return FSharpOption<double>.Some(mid);
                if (fMid == y_)
                    return FSharpOption<double>.Some(mid);
                // If fMid is above y_ while rising, or not above it while falling, the crossing
                // lies in the left half, so x2 moves to mid; otherwise x1 moves to mid. Example x²
                // on [1, 3] with y = 2: the midpoint 2 gives 4 > 2 while rising, so the search
                // moves to [1, 2].
                if ((fMid > y_) == increasing)
                    tupledArg = new Tuple<double, double, double, double, bool, int>(x1, mid, f1, fMid, increasing, depth + 1);
                else
                    tupledArg = new Tuple<double, double, double, double, bool, int>(mid, x2, fMid, f2, increasing, depth + 1);
            }
        }

        public double y_;

        public FSharpFunc<double, double> fx_;

        internal LinearBisect(double y_, FSharpFunc<double, double> fx_) {
            this.y_ = y_;
            this.fx_ = fx_;
        }
    }

    /// <summary>
    /// Collects the points where fx crosses y_ inside a valley. At each midpoint it probes the
    /// slope, bisects the half on that side with LinearBisect, and then keeps searching the other
    /// half. Results go into an FSharpSet, so a crossing reached along two paths counts once.
    /// Example ShiftedSquare on [0, 4] with y = 1: the right half yields 3, the left half yields 1
    /// twice, and the set is {1, 3}.
    /// </summary>
    [Serializable]
    internal class RegionSetSearch : FSharpFunc<Tuple<double, double, double, double, int>, FSharpSet<double>> {
        public override FSharpSet<double> Invoke(Tuple<double, double, double, double, int> tupledArg) {
            while (true) {
                double x1 = tupledArg.Item1;
                double x2 = tupledArg.Item2;
                double f1 = tupledArg.Item3;
                double f2 = tupledArg.Item4;
                int depth = tupledArg.Item5;
                // Stops with an empty set when both end values are below y_ or the depth reaches
                // divN.
                if ((f1 < y_ && f2 < y_) || depth >= Default.divN)
                    return ExtraTopLevelOperators.CreateSet<double>(FSharpList<double>.Empty);
                double mid = (x1 + x2) / 2;
                double fMid = fx_.Invoke(mid);
                bool increasing = InOrDecrease_.Invoke(new Tuple<FSharpFunc<double, double>, double>(fx_, mid));
                if (increasing) {
                    // Rising at mid: the crossing is sought in the right half [mid, x2], and the
                    // left half is searched further.
                    FSharpOption<double> found = linearV_.Invoke(new Tuple<double, double, double, double, bool, int>(mid, x2, fMid, f2, increasing, 0));
                    if (found != null)
                        return SetModule.Add(found.Value, Invoke(new Tuple<double, double, double, double, int>(x1, mid, f1, fMid, depth + 1)));
                    tupledArg = new Tuple<double, double, double, double, int>(x1, mid, f1, fMid, depth + 1);
                }
                else {
                    // Falling at mid is the mirror image: the left half is bisected and the right
                    // half is searched further.
                    FSharpOption<double> found = linearV_.Invoke(new Tuple<double, double, double, double, bool, int>(x1, mid, f1, fMid, increasing, 0));
                    if (found != null)
                        return SetModule.Add(found.Value, Invoke(new Tuple<double, double, double, double, int>(mid, x2, fMid, f2, depth + 1)));
                    tupledArg = new Tuple<double, double, double, double, int>(mid, x2, fMid, f2, depth + 1);
                }
            }
        }

        public double y_;

        public FSharpFunc<double, double> fx_;

        public FSharpFunc<Tuple<FSharpFunc<double, double>, double>, bool> InOrDecrease_;

        public FSharpFunc<Tuple<double, double, double, double, bool, int>, FSharpOption<double>> linearV_;

        internal RegionSetSearch(double y_, FSharpFunc<double, double> fx_, FSharpFunc<Tuple<FSharpFunc<double, double>, double>, bool> InOrDecrease_, FSharpFunc<Tuple<double, double, double, double, bool, int>, FSharpOption<double>> linearV_) {
            this.y_ = y_;
            this.fx_ = fx_;
            this.InOrDecrease_ = InOrDecrease_;
            this.linearV_ = linearV_;
        }
    }

    [Serializable]
    internal class ShiftedSquareFunc : FSharpFunc<double, double> {
        public override double Invoke(double x) {
            return Default.ShiftedSquare(x);
        }

        internal ShiftedSquareFunc() {
        }
    }

    /// <summary>
    /// Four-case union with no data. Each case is one shared instance with tag 0 to 3, and
    /// equality, ordering and hashing all use only that tag.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class ABCD : IEquatable<ABCD>, IStructuralEquatable, IComparable<ABCD>, IComparable, IStructuralComparable {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ABCD First {
            get {
                return ABCD._unique_A;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFirst {
            [DebuggerNonUserCode]
            get {
                return Tag == 0;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ABCD Second {
            get {
                return ABCD._unique_B;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSecond {
            [DebuggerNonUserCode]
            get {
                return Tag == 1;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ABCD Third {
            get {
                return ABCD._unique_C;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsThird {
            [DebuggerNonUserCode]
            get {
                return Tag == 2;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ABCD Fourth {
            get {
                return ABCD._unique_D;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFourth {
            [DebuggerNonUserCode]
            get {
                return Tag == 3;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [DebuggerNonUserCode]
            get {
                return _tag;
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ABCD, string>>(new PrintfFormat<FSharpFunc<ABCD, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag, so First &lt; Second &lt; Third &lt; Fourth, and tag - obj_tag stays
        /// within -3..3. Any instance is greater than null.
        /// </summary>
        public int CompareTo(ABCD obj) {
            int tag;
            int obj_tag;
            if (obj != null) {
                tag = _tag;
                obj_tag = obj._tag;
                if (tag == obj_tag)
                    return 0;
                else
                    return tag - obj_tag;
            }
            else {
                return 1;
            }
        }

        /// <summary>
        /// The cast runs first, so an object of another type throws InvalidCastException; null goes
        /// through to the greater-than-null rule.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((ABCD) obj);
        }

        /// <summary>
        /// Same tag order as CompareTo(ABCD); the comparer argument is not used.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            ABCD other;
            other = (ABCD) obj;
            int tag;
            int other_tag;
            if (other != null) {
                tag = _tag;
                other_tag = other._tag;
                if (tag == other_tag)
                    return 0;
                else
                    return tag - other_tag;
            }
            else {
                return 1;
            }
        }

        /// <summary>
        /// The hash is the tag itself, and the comparer argument is not consulted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            switch (Tag) {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 3:
                    return 3;
                default:
                    return 0;
            }
        }

        public sealed override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A null or non-ABCD object is unequal; otherwise the tags decide.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            ABCD other = obj as ABCD;
            if (other != null) {
                int tag;
                tag = _tag;
                int other_tag;
                other_tag = other._tag;
                return tag == other_tag;
            }
            else {
                return false;
            }
        }

        public bool Equals(ABCD obj) {
            int tag;
            int obj_tag;
            if (obj != null) {
                tag = _tag;
                obj_tag = obj._tag;
                return tag == obj_tag;
            }
            else {
                return false;
            }
        }

        public sealed override bool Equals(object obj) {
            ABCD other = obj as ABCD;
            if (other != null) {
                return this.Equals(other);
            }
            else {
                return false;
            }
        }

        [DebuggerNonUserCode]
        internal ABCD(int _tag) {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The four cases are created once here and shared by the First through Fourth properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ABCD _unique_A = new ABCD(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ABCD _unique_B = new ABCD(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ABCD _unique_C = new ABCD(2);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ABCD _unique_D = new ABCD(3);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class Sort {
        /// <summary>
        /// A layout entry: a label "A" to "D" as produced by SortW, SortH and the fill closures,
        /// plus row and column counts.
        /// </summary>
        public string Express {
            get {
                return this.expression;
            }
        }

        public int Rows {
            get {
                return this.rowCount;
            }
        }

        public int Columns {
            get {
                return this.columnCount;
            }
        }

        /// <summary>
        /// Number of pieces in the grid; 3 rows by 5 columns gives 15.
        /// </summary>
        public int Count() {
            return this.rowCount * this.columnCount;
        }

        /// <summary>
        /// Text form label,rowsxcolumns, for example "B,2x5".
        /// </summary>
        public override string ToString() {
            return this.expression + "," + this.rowCount.ToString() + "x" + this.columnCount.ToString();
        }

        /// <summary>
        /// Joins two grids under this grid's label. "A" and "B" grids add their rows, "C" and "D"
        /// grids add their columns, and the other dimension and the label come from this grid
        /// alone. Example: A,2x5 merged with A,1x5 gives A,3x5.
        /// </summary>
        public Sort Merg(Sort other) {
            Sort self = this;
            int rows = (string.Equals(self.Express, "A") || string.Equals(self.Express, "B")) ? (self.Rows + other.Rows) : self.Rows;
            int columns = (string.Equals(self.Express, "C") || string.Equals(self.Express, "D")) ? (self.Columns + other.Columns) : self.Columns;
            return new Sort(self.Express, rows, columns);
        }

        internal int rowCount;

        internal string expression;

        internal int columnCount;
    }

    /// <summary>
    /// Records a one-row strip of "A" pieces, sortW_.Columns long, in the shared res_ list and
    /// returns the sheet left after h_ is cut off its height.
    /// </summary>
    [Serializable]
    internal class FillSortAClosure : FSharpFunc<Unit, Tuple<int, int>> {
        public override Tuple<int, int> Invoke(Unit unitVar0) {
            res_.Value = ListModule.Append(res_.Value, FSharpList<Sort>.Cons(new Sort("A", 1, sortW_.Columns), FSharpList<Sort>.Empty));
            return new Tuple<int, int>(paperW_, paperH_ - h_);
        }

        public int h_;

        public FSharpRef<FSharpList<Sort>> res_;

        public int paperW_;

        public int paperH_;

        public Sort sortW_;

        internal FillSortAClosure(int h_, FSharpRef<FSharpList<Sort>> res_, int paperW_, int paperH_, Sort sortW_) {
            this.h_ = h_;
            this.res_ = res_;
            this.paperW_ = paperW_;
            this.paperH_ = paperH_;
            this.sortW_ = sortW_;
        }
    }

    /// <summary>
    /// Counterpart of FillSortAClosure for turned pieces: one "B" row of sortH_.Columns pieces, and
    /// the sheet loses w_ of its height.
    /// </summary>
    [Serializable]
    internal class FillSortBClosure : FSharpFunc<Unit, Tuple<int, int>> {
        public override Tuple<int, int> Invoke(Unit unitVar0) {
            res_.Value = ListModule.Append(res_.Value, FSharpList<Sort>.Cons(new Sort("B", 1, sortH_.Columns), FSharpList<Sort>.Empty));
            return new Tuple<int, int>(paperW_, paperH_ - w_);
        }

        public int w_;

        public FSharpRef<FSharpList<Sort>> res_;

        public int paperW_;

        public int paperH_;

        public Sort sortH_;

        internal FillSortBClosure(int w_, FSharpRef<FSharpList<Sort>> res_, int paperW_, int paperH_, Sort sortH_) {
            this.w_ = w_;
            this.res_ = res_;
            this.paperW_ = paperW_;
            this.paperH_ = paperH_;
            this.sortH_ = sortH_;
        }
    }

    /// <summary>
    /// Records one "C" column of sortW_.Rows pieces; the sheet loses w_ of its width.
    /// </summary>
    [Serializable]
    internal class FillSortCClosure : FSharpFunc<Unit, Tuple<int, int>> {
        public override Tuple<int, int> Invoke(Unit unitVar0) {
            res_.Value = ListModule.Append(res_.Value, FSharpList<Sort>.Cons(new Sort("C", sortW_.Rows, 1), FSharpList<Sort>.Empty));
            return new Tuple<int, int>(paperW_ - w_, paperH_);
        }

        public int w_;

        public FSharpRef<FSharpList<Sort>> res_;

        public int paperW_;

        public int paperH_;

        public Sort sortW_;

        internal FillSortCClosure(int w_, FSharpRef<FSharpList<Sort>> res_, int paperW_, int paperH_, Sort sortW_) {
            this.w_ = w_;
            this.res_ = res_;
            this.paperW_ = paperW_;
            this.paperH_ = paperH_;
            this.sortW_ = sortW_;
        }
    }

    /// <summary>
    /// Records one "D" column of sortH_.Rows turned pieces; the sheet loses h_ of its width.
    /// </summary>
    [Serializable]
    internal class FillSortDClosure : FSharpFunc<Unit, Tuple<int, int>> {
        public override Tuple<int, int> Invoke(Unit unitVar0) {
            res_.Value = ListModule.Append(res_.Value, FSharpList<Sort>.Cons(new Sort("D", sortH_.Rows, 1), FSharpList<Sort>.Empty));
            return new Tuple<int, int>(paperW_ - h_, paperH_);
        }

        public int h_;

        public FSharpRef<FSharpList<Sort>> res_;

        public int paperW_;

        public int paperH_;

        public Sort sortH_;

        internal FillSortDClosure(int h_, FSharpRef<FSharpList<Sort>> res_, int paperW_, int paperH_, Sort sortH_) {
            this.h_ = h_;
            this.res_ = res_;
            this.paperW_ = paperW_;
            this.paperH_ = paperH_;
            this.sortH_ = sortH_;
        }
    }

    /// <summary>
    /// Repeatedly lays out w_×h_ pieces on a sheet that shrinks after each strip. The better
    /// orientation's grid goes to tmp_, one strip goes to res_, and the loop continues on the
    /// reduced sheet. res_ and tmp_ are FSharpRef cells shared with the fill closures and with the
    /// code that built this closure, and their lists only grow.
    /// </summary>
    [Serializable]
    internal class PaperFillClosure : OptimizedClosures.FSharpFunc<int, int, Unit> {
        public override Unit Invoke(int paperW, int paperH) {
            while (true) {
                Sort sortW = Default.SortW(paperW, paperH, w_, h_);
                Sort sortH = Default.SortH(paperW, paperH, w_, h_);
                int countW = sortW.Count();
                int countH = sortH.Count();
                // Stops, recording nothing in this pass, once neither orientation fits a piece.
                if (countW == 0 && countH == 0)
                    return null;
                Sort best = sortW;
                // On a tie the unrotated layout is kept.
                if (countW < countH)
                    best = sortH;
                tmp_.Value = ListModule.Append(tmp_.Value, FSharpList<Sort>.Cons(best, FSharpList<Sort>.Empty));
                // The four remainders come from W_ and H_, the sizes captured at construction, not
                // from the current sheet size.
                int restWw = W_ % w_;
                int restWh = W_ % h_;
                int restHh = H_ % h_;
                int restHw = H_ % w_;
                FSharpFunc<Unit, Tuple<int, int>> fillA = new FillSortAClosure(h_, res_, paperW, paperH, sortW);
                FSharpFunc<Unit, Tuple<int, int>> fillB = new FillSortBClosure(w_, res_, paperW, paperH, sortH);
                FSharpFunc<Unit, Tuple<int, int>> fillC = new FillSortCClosure(w_, res_, paperW, paperH, sortW);
                FSharpFunc<Unit, Tuple<int, int>> fillD = new FillSortDClosure(h_, res_, paperW, paperH, sortH);
                Tuple<int, int> rest = new Tuple<int, int>(0, 0);
                // When both orientations fit, the strip is the first of A, B, C, D whose remainder
                // equals the smallest, so ties favour earlier letters. Example W = 10, H = 7, w =
                // 3, h = 2: the remainders are 1, 0, 1, 1, so B wins and the sheet shrinks to
                // 10×4.
                if (countW > 0 && countH > 0) {
                    if (restWw == Math.Min(restWw, Math.Min(restWh, Math.Min(restHh, restHw))))
                        rest = fillA.Invoke(null);
                    else if (restWh == Math.Min(restWh, Math.Min(restHh, restHw)))
                        rest = fillB.Invoke(null);
                    else if (restHh == Math.Min(restHh, restHw))
                        rest = fillC.Invoke(null);
                    else
                        rest = fillD.Invoke(null);
                }
                else if (countW > 0) {
                    // Only one orientation fits: its whole grid goes into res_, and rest stays (0,
                    // 0), so the loop ends after this pass.
                    res_.Value = ListModule.Append(res_.Value, FSharpList<Sort>.Cons(sortW, FSharpList<Sort>.Empty));
                }
                else {
                    res_.Value = ListModule.Append(res_.Value, FSharpList<Sort>.Cons(sortH, FSharpList<Sort>.Empty));
                }
                // A strip that uses up a full side leaves a zero dimension, which also ends the
                // loop.
                if (rest.Item1 != 0 && rest.Item2 != 0) {
                    paperW = rest.Item1;
                    paperH = rest.Item2;
                }
                else {
                    break;
                }
            }
            return null;
        }

        public int w_;

        public int h_;

        public int W_;

        public int H_;

        public FSharpRef<FSharpList<Sort>> res_;

        public FSharpRef<FSharpList<Sort>> tmp_;

        internal PaperFillClosure(int w_, int h_, int W_, int H_, FSharpRef<FSharpList<Sort>> res_, FSharpRef<FSharpList<Sort>> tmp_) {
            this.w_ = w_;
            this.h_ = h_;
            this.W_ = W_;
            this.H_ = H_;
            this.res_ = res_;
            this.tmp_ = tmp_;
        }
    }

    /// <summary>
    /// Entry (i, j) of the 3×3 minor without row 0 and column jumpC_. Rows shift down by one, and
    /// columns from jumpC_ on shift right by one. With jumpC_ = 1, (0, 1) reads det[1, 2].
    /// </summary>
    [Serializable]
    internal class MinorEntry : FSharpFunc<Tuple<int, int>, double> {
        public override double Invoke(Tuple<int, int> tupledArg) {
            int i;
            int j;
            i = tupledArg.Item1;
            j = tupledArg.Item2;
            return det_[1 + i, j < jumpC_ ? j : j + 1];
        }

        public double[,] det_;

        public int jumpC_;

        internal MinorEntry(double[,] det_, int jumpC_) {
            this.det_ = det_;
            this.jumpC_ = jumpC_;
        }
    }

    [Serializable]
    internal partial class SubMatrixSplitter : OptimizedClosures.FSharpFunc<double[,], int, Tuple<double[,], double[,], double[,], double[,]>> {
        internal SubMatrixSplitter() {
        }

        /// <summary>
        /// Splits off the first column's pivot: with p the first row whose entry in column 0 is
        /// not 0, swapped to the top, det d = pivot * det S, S the (n-1) square Schur complement
        /// d[i,j] - d[i,0] d[0,j] / pivot. The parts are ([pivot], S, [0], [0]), or ([0], [0],
        /// [pivot], S) when a swap turns the sign; a zero column gives four [0].
        /// </summary>
        public override Tuple<double[,], double[,], double[,], double[,]> Invoke(double[,] d, int n) {
            double[,] zero = new double[,] { { 0.0 } };
            // Scans column 0 from the top for the first nonzero entry.
            int p = 0;
            while (p < n && d[p, 0] == 0.0) p++;
            if (p == n) {
                return new Tuple<double[,], double[,], double[,], double[,]>(zero, zero, zero, zero);
            }
            double pivot = d[p, 0];
            double[,] sc = new double[n - 1, n - 1];
            for (int i = 1; i < n; i++) {
                // Row p's slot is filled from row 0, which performs the row swap. Row 0's column-0
                // entry is 0 whenever p > 0, so that row passes through unchanged.
                int r = i == p ? 0 : i;
                for (int j = 1; j < n; j++) {
                    // Example d = [[2, 1], [4, 5]], n = 2: p = 0, pivot 2, and sc[0, 0] = 5 -
                    // 4·1/2 = 3, so the determinant is 2·3 = 6, matching 10 - 4.
                    sc[i - 1, j - 1] = d[r, j] - d[r, 0] * d[p, j] / pivot;
                }
            }
            double[,] pv = new double[,] { { pivot } };
            return p == 0 ? new Tuple<double[,], double[,], double[,], double[,]>(pv, sc, zero, zero)
                          : new Tuple<double[,], double[,], double[,], double[,]>(zero, zero, pv, sc);
        }
    }

    /// <summary>
    /// Chooses by size. A 1×1 array is its single entry, sizes 2 to 4 use Det2, Det3 and Det4, and
    /// anything else is split by sub_ and combined as part1·part2 - part3·part4. Each split lowers
    /// the size by one, so a 6×6 array reaches Det4 after two splits.
    /// </summary>
    [Serializable]
    internal class RecursiveDeterminant : FSharpFunc<double[,], double> {
        public override double Invoke(double[,] d) {
            int n;
            n = Array2DModule.Length1(d);
            switch (n - 1) {
                case 0:
                    return d[0, 0];
                case 1:
                    return Default.Det2(d);
                case 2:
                    return Default.Det3(d);
                case 3:
                    return Default.Det4(d);
                default:
                    Tuple<double[,], double[,], double[,], double[,]> tupledArg;
                    tupledArg = FSharpFunc<double[,], int>.InvokeFast<Tuple<double[,], double[,], double[,], double[,]>>(sub_, d, n);
                    double[,] part1;
                    part1 = tupledArg.Item1;
                    double[,] part2;
                    part2 = tupledArg.Item2;
                    double[,] part3;
                    part3 = tupledArg.Item3;
                    double[,] part4;
                    part4 = tupledArg.Item4;
                    // The zero blocks are 1×1, so their Invoke returns 0 at once; only the pivot
                    // and the Schur complement carry real work.
                    return this.Invoke(part1) * this.Invoke(part2) - this.Invoke(part3) * this.Invoke(part4);
            }
        }

        public FSharpFunc<double[,], FSharpFunc<int, Tuple<double[,], double[,], double[,], double[,]>>> sub_;

        internal RecursiveDeterminant(FSharpFunc<double[,], FSharpFunc<int, Tuple<double[,], double[,], double[,], double[,]>>> sub_) {
            this.sub_ = sub_;
        }
    }

    /// <summary>
    /// Lazy sequence of lst_'s elements, in order, except the one at position idx_, written as a
    /// state machine. State 0 means not started, 1 enumerating, 2 just yielded, 3 finished. Each
    /// GenerateNext resumes the loop over positions and returns 1 with current set, or 0 when done.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class ExceptIndexEnumerable : GeneratedSequenceBase<int> {
        public override int GenerateNext(ref IEnumerable<int> next) {
            switch (state) {
                case 1:
                    break;
                case 2:
                    item_ = 0;
                    break;
                case 3:
                    current = 0;
                    return 0;
                default:
                    // The positions 0..Length-1 are turned into a list first; for an empty lst_
                    // the range 0..-1 is empty.
                    IEnumerable<int> indices = SeqModule.ToList(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeInt32(0, 1, lst_.Length - 1)));
                    @enum_ = indices.GetEnumerator();
                    state = 1;
                    break;
            }
            while (@enum_.MoveNext()) {
                item_ = @enum_.Current;
                // Skipping idx_ is the only filter, so an idx_ outside the list's positions
                // removes nothing.
                if (item_ != idx_) {
                    state = 2;
                    // lst_[item_] walks the list from its head for each element.
                    current = lst_[item_];
                    return 1;
                }
                item_ = 0;
            }
            state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum_);
            @enum_ = null;
            current = 0;
            return 0;
        }

        /// <summary>
        /// Close disposes the position enumerator if enumeration has started, keeps the last
        /// exception, and always ends in state 3.
        /// </summary>
        public override void Close() {
            Exception error = null;
            while (state != 3) {
                try {
                    if (state != 0) {
                        state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum_);
                    }
                    state = 3;
                    current = 0;
                }
                catch (Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                throw error;
            }
        }

        public override bool CheckClose {
            get {
                return state != 0 && state != 3;
            }
        }

        public override int LastGenerated {
            [DebuggerNonUserCode]
            get {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<int> GetFreshEnumerator() {
            // Each new enumeration starts from state 0 with the same list and index.
            return new ExceptIndexEnumerable(lst_, idx_, 0, null, 0, 0);
        }

        public FSharpList<int> lst_;

        public int idx_;

        public int item_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<int> @enum_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int current;

        public ExceptIndexEnumerable(FSharpList<int> lst_, int idx_, int item_, IEnumerator<int> @enum_, int state, int current) {
            this.lst_ = lst_;
            this.idx_ = idx_;
            this.item_ = item_;
            this.@enum_ = @enum_;
            this.state = state;
            this.current = current;
        }
    }

    /// <summary>
    /// Removes the element at position idx from lst. Example: [4; 7; 9] with idx 1 gives [4; 9].
    /// </summary>
    [Serializable]
    internal class ExceptIndexList : OptimizedClosures.FSharpFunc<FSharpList<int>, int, FSharpList<int>> {
        public override FSharpList<int> Invoke(FSharpList<int> lst, int idx) {
            return SeqModule.ToList<int>(new ExceptIndexEnumerable(lst, idx, 0, null, 0, 0));
        }

        internal ExceptIndexList() {
        }
    }

    [Serializable]
    internal partial class PermutationCounter : OptimizedClosures.FSharpFunc<FSharpList<int>, int, int> {
        public int len_;

        public FSharpFunc<FSharpList<int>, FSharpFunc<int, FSharpList<int>>> remove_;

        internal PermutationCounter(int len_, FSharpFunc<FSharpList<int>, FSharpFunc<int, FSharpList<int>>> remove_) {
            this.len_ = len_;
            this.remove_ = remove_;
        }

        /// <summary>
        /// Position of column c among the columns 0..len_-1 not yet in used; its parity gives the
        /// sign of the term. The used columns are removed largest first, so each one still
        /// stands at its own index.
        /// </summary>
        public override int Invoke(FSharpList<int> used, int c) {
            // Example len_ = 4, used [0; 2], c = 3: positions 2 and then 0 are removed from [0; 1;
            // 2; 3], leaving [1; 3], where 3 is at position 1.
            FSharpList<int> free = SeqModule.ToList(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeInt32(0, 1, len_ - 1)));
            // Order matters: removing position 0 first would give [1; 2; 3], and removing position
            // 2 next would drop 3 instead of 2.
            foreach (int x in ListModule.SortDescending(used)) {
                free = FSharpFunc<FSharpList<int>, int>.InvokeFast<FSharpList<int>>(remove_, free, x);
            }
            return ListModule.FindIndex(new IntEquals(c), free);
        }
    }

    [Serializable]
    internal partial class DetExpansion : OptimizedClosures.FSharpFunc<FSharpList<int>, int, double> {
        public double[,] det_;

        public double zero_;

        public double one_;

        public int len_;

        public FSharpFunc<FSharpList<int>, FSharpFunc<int, int>> getColumn_;

        internal DetExpansion(double[,] det_, double zero_, double one_, int len_, FSharpFunc<FSharpList<int>, FSharpFunc<int, int>> getColumn_) {
            this.det_ = det_;
            this.zero_ = zero_;
            this.one_ = one_;
            this.len_ = len_;
            this.getColumn_ = getColumn_;
        }

        /// <summary>
        /// Expansion of the rows left, k of them, over the columns not in used: row len_-k takes
        /// each free column in turn, signed by its position among the free ones.
        /// </summary>
        public override double Invoke(FSharpList<int> used, int k) {
            // With no rows left, the empty product 1 closes each term.
            if (k == 0) {
                return one_;
            }
            double acc = zero_;
            // Example [[a, b], [c, d]]: column 0 has position 0 and leads to d, and column 1 has
            // position 1 and leads to c, giving a·d - b·c.
            for (int c = 0; c < len_; c++) {
                if (ListModule.Contains(c, used)) {
                    continue;
                }
                int pos = FSharpFunc<FSharpList<int>, int>.InvokeFast<int>(getColumn_, used, c);
                // Row len_ - k is the next row to expand, so rows are taken top to bottom as k
                // falls from len_ to 1.
                double term = det_[len_ - k, c] * this.Invoke(ListModule.Append(used, FSharpList<int>.Cons(c, FSharpList<int>.Empty)), k - 1);
                // An even position adds the term; an odd position subtracts it.
                acc = pos % 2 == 0 ? acc + term : acc - term;
            }
            return acc;
        }
    }

    /// <summary>
    /// Walks both lists from index i while their elements tie and returns the first nonzero
    /// CompareTo, or 0 when list1_ runs out. CompareN has already matched the lengths.
    /// </summary>
    [Serializable]
    internal class ListComparer : FSharpFunc<int, int> {
        public override int Invoke(int i) {
            while (true) {
                if (i >= list1_.Length)
                    return 0;
                int left = list1_[i];
                if (left.CompareTo(list2_[i]) != 0)
                    return list1_[i].CompareTo(list2_[i]);
                i = i + 1;
            }
        }

        public FSharpList<int> list1_;

        public FSharpList<int> list2_;

        internal ListComparer(FSharpList<int> list1_, FSharpList<int> list2_) {
            this.list1_ = list1_;
            this.list2_ = list2_;
        }
    }

    /// <summary>
    /// Loop over the candidate divisor i; IsPrime starts it at 2. Example n_ = 15: 2 does not
    /// divide, 3 does, so the result is false.
    /// </summary>
    [Serializable]
    internal class PrimeTest : FSharpFunc<int, bool> {
        public override bool Invoke(int i) {
            while (true) {
                if (i > n_ / 2)
                    return true;
                if (n_ % i == 0)
                    return false;
                i = i + 1;
            }
        }

        public int n_;

        internal PrimeTest(int n_) {
            this.n_ = n_;
        }
    }

    /// <summary>
    /// State machine over 2..n_, with states 0 to 3 as in ExceptIndexEnumerable, yielding only the
    /// values IsPrime accepts.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class PrimeSequence : GeneratedSequenceBase<int> {
        public override int GenerateNext(ref IEnumerable<int> next) {
            switch (state) {
                case 1:
                    break;
                case 2:
                    item_ = 0;
                    break;
                case 3:
                    current = 0;
                    return 0;
                default:
                    @enum_ = Operators.OperatorIntrinsics.RangeInt32(2, 1, n_).GetEnumerator();
                    state = 1;
                    break;
            }
            while (@enum_.MoveNext()) {
                item_ = @enum_.Current;
                if (Default.IsPrime(item_)) {
                    state = 2;
                    current = item_;
                    return 1;
                }
                item_ = 0;
            }
            state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum_);
            @enum_ = null;
            current = 0;
            return 0;
        }

        public override void Close() {
            Exception error = null;
            while (state != 3) {
                try {
                    if (state != 0) {
                        state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum_);
                    }
                    state = 3;
                    current = 0;
                }
                catch (Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                throw error;
            }
        }

        public override bool CheckClose {
            get {
                return state != 0 && state != 3;
            }
        }

        public override int LastGenerated {
            [DebuggerNonUserCode]
            get {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<int> GetFreshEnumerator() {
            return new PrimeSequence(n_, 0, null, 0, 0);
        }

        public int n_;

        public int item_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<int> @enum_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int current;

        public PrimeSequence(int n_, int item_, IEnumerator<int> @enum_, int state, int current) {
            this.n_ = n_;
            this.item_ = item_;
            this.@enum_ = @enum_;
            this.state = state;
            this.current = current;
        }
    }

    /// <summary>
    /// Takes m out of n as long as it divides, consing each found factor onto the factors of n / m,
    /// and otherwise moves m to the next candidate.
    /// </summary>
    [Serializable]
    internal class FactorizationFunc : OptimizedClosures.FSharpFunc<int, int, FSharpList<int>> {
        internal FactorizationFunc() {
        }

        public override FSharpList<int> Invoke(int n, int m) {
            while (true) {
                if (n == 1)
                    return FSharpList<int>.Empty;
                if (n % m == 0)
                    return FSharpList<int>.Cons(m, FSharpFunc<int, int>.InvokeFast<FSharpList<int>>(this, n / m, m));
                // Candidates run 2, 3, 5, 7, 9 and so on. Odd composites such as 9 never divide,
                // because their prime factors have already been taken out.
                m = m + (m >= 3 ? 2 : 1);
            }
        }
    }

    /// <summary>
    /// Conses each divisor x and its partner n_ / x for x from the start value up to m_, unsorted;
    /// GetComposite sorts the result.
    /// </summary>
    [Serializable]
    internal class CompositeList : FSharpFunc<int, FSharpList<int>> {
        public override FSharpList<int> Invoke(int x) {
            while (true) {
                if (x > m_)
                    return FSharpList<int>.Empty;
                if (n_ % x == 0)
                    return FSharpList<int>.Cons(x, FSharpList<int>.Cons(n_ / x, Invoke(x + 1)));
                x = x + 1;
            }
        }

        public int n_;

        public int m_;

        internal CompositeList(int n_, int m_) {
            this.n_ = n_;
            this.m_ = m_;
        }
    }

    /// <summary>
    /// Sequence form of CompositeList: each divisor pair comes before the search from x + 1.
    /// </summary>
    [Serializable]
    internal class CompositeSequence : FSharpFunc<int, IEnumerable<int>> {
        public override IEnumerable<int> Invoke(int x) {
            while (true) {
                if (x > m_)
                    return Operators.CreateSequence<int>(FSharpList<int>.Empty);
                if (n_ % x == 0)
                    return SeqModule.Append<int>(FSharpList<int>.Cons(x, FSharpList<int>.Cons(n_ / x, FSharpList<int>.Empty)), Invoke(x + 1));
                x = x + 1;
            }
        }

        public int n_;

        public int m_;

        internal CompositeSequence(int n_, int m_) {
            this.n_ = n_;
            this.m_ = m_;
        }
    }

    /// <summary>
    /// Sort key -x, which orders values largest first.
    /// </summary>
    [Serializable]
    internal class NegateFunc : FSharpFunc<int, int> {
        public override int Invoke(int x) {
            return -x;
        }

        internal NegateFunc() {
        }
    }

    /// <summary>
    /// Keeps values of at most n_, so values above the target never enter a triple.
    /// </summary>
    [Serializable]
    internal class UpperBoundFilter : FSharpFunc<int, bool> {
        public override bool Invoke(int x) {
            return x <= n_;
        }

        public int n_;

        internal UpperBoundFilter(int n_) {
            this.n_ = n_;
        }
    }

    /// <summary>
    /// Lazy triples (first, second, third) that sum to n with first ≥ second ≥ third, drawn from
    /// three nested passes over area_. States: 0 not started, 1 outer loop, 2 middle loop, 3 inner
    /// loop, 4 just yielded, 5 finished. Example area 5, 3, 1 and n = 9: yields (5, 3, 1) and then
    /// (3, 3, 3), as one value may fill several slots.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class TripleSumSequence : GeneratedSequenceBase<Tuple<int, int, int>> {
        public override int GenerateNext(ref IEnumerable<Tuple<int, int, int>> next) {
            // States 1 to 3 resume the loop below at the level they name. State 4 clears the last
            // third value and resumes the inner loop.
            switch (state) {
                case 1:
                case 2:
                case 3:
                    break;
                case 4:
                    thirdItem = 0;
                    break;
                case 5:
                    current = null;
                    return 0;
                default:
                    @enum_ = area_.GetEnumerator();
                    state = 1;
                    break;
            }
            while (true) {
                if (state == 1) {
                    if (!@enum_.MoveNext())
                        break;
                    firstItem = @enum_.Current;
                    // A new enumerator is made for each outer and each middle item, so area_ is
                    // enumerated again every time, and duplicate values in it yield duplicate
                    // triples.
                    enum0_ = area_.GetEnumerator();
                    state = 2;
                }
                if (state == 2) {
                    if (!enum0_.MoveNext()) {
                        state = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0_);
                        enum0_ = null;
                        firstItem = 0;
                        continue;
                    }
                    secondItem = enum0_.Current;
                    enum1_ = area_.GetEnumerator();
                    state = 3;
                }
                if (!enum1_.MoveNext()) {
                    state = 2;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(enum1_);
                    enum1_ = null;
                    secondItem = 0;
                    continue;
                }
                thirdItem = enum1_.Current;
                // The ordering test keeps one arrangement of each set of values, for example (5,
                // 3, 1) but not (1, 3, 5).
                if (firstItem + secondItem + thirdItem == n && firstItem >= secondItem && secondItem >= thirdItem) {
                    state = 4;
                    current = new Tuple<int, int, int>(firstItem, secondItem, thirdItem);
                    return 1;
                }
                thirdItem = 0;
            }
            state = 5;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum_);
            @enum_ = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes the open enumerators from the innermost outward according to the state, then
        /// marks the sequence finished. An exception from a dispose is kept and rethrown after the
        /// loop.
        /// </summary>
        public override void Close() {
            Exception error = null;
            while (state != 5) {
                try {
                    if (state != 0) {
                        if (state != 1) {
                            if (state != 2) {
                                state = 2;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(enum1_);
                            }
                            state = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enum0_);
                        }
                        state = 5;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum_);
                    }
                    state = 5;
                    current = null;
                }
                catch (Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                throw error;
            }
        }

        public override bool CheckClose {
            get {
                return state != 0 && state != 5;
            }
        }

        public override Tuple<int, int, int> LastGenerated {
            [DebuggerNonUserCode]
            get {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<Tuple<int, int, int>> GetFreshEnumerator() {
            return new TripleSumSequence(n, area_, 0, 0, 0, null, null, null, 0, null);
        }

        public int n;

        public IEnumerable<int> area_;

        public int firstItem;

        public int secondItem;

        public int thirdItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<int> @enum_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<int> enum0_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<int> enum1_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<int, int, int> current;

        public TripleSumSequence(int n, IEnumerable<int> area_, int firstItem, int secondItem, int thirdItem, IEnumerator<int> @enum_, IEnumerator<int> enum0_, IEnumerator<int> enum1_, int state, Tuple<int, int, int> current) {
            this.n = n;
            this.area_ = area_;
            this.firstItem = firstItem;
            this.secondItem = secondItem;
            this.thirdItem = thirdItem;
            this.@enum_ = @enum_;
            this.enum0_ = enum0_;
            this.enum1_ = enum1_;
            this.state = state;
            this.current = current;
        }
    }

    /// <summary>
    /// Same key as NegateFunc, used by PartitionGreedy.
    /// </summary>
    [Serializable]
    internal class NegateFunc2 : FSharpFunc<int, int> {
        public override int Invoke(int x) {
            return -x;
        }

        internal NegateFunc2() {
        }
    }

    /// <summary>
    /// Same test as UpperBoundFilter, used by PartitionGreedy.
    /// </summary>
    [Serializable]
    internal class UpperBoundFilter2 : FSharpFunc<int, bool> {
        public override bool Invoke(int x) {
            return x <= n_;
        }

        public int n_;

        internal UpperBoundFilter2(int n_) {
            this.n_ = n_;
        }
    }

    [Serializable]
    internal partial class SplitPrefixFunc : OptimizedClosures.FSharpFunc<IEnumerable<int>, int, Tuple<IEnumerable<int>, int>> {
        internal SplitPrefixFunc() {
        }

        /// <summary>
        /// Skips the values above p in the descending nums and returns the rest with its first,
        /// the largest value that fits; the rest keeps it, as one value may fill several slots.
        /// No fitting value throws.
        /// </summary>
        public override Tuple<IEnumerable<int>, int> Invoke(IEnumerable<int> nums, int p) {
            // Example nums 7, 5, 3, 2 and p = 6: 7 is skipped, the rest is [5; 3; 2], and 5 is
            // returned.
            IEnumerable<int> rest = SeqModule.ToList(SeqModule.SkipWhile(new AboveFilter(p), nums));
            return new Tuple<IEnumerable<int>, int>(rest, SeqModule.Head(rest));
        }
    }

    /// <summary>
    /// Puts the prefix cell's current contents in front of a list. The cell is read at each Invoke,
    /// so it sees every value GreedyPartitioner has appended.
    /// </summary>
    [Serializable]
    internal class PrefixAppender : FSharpFunc<FSharpList<int>, FSharpList<int>> {
        public override FSharpList<int> Invoke(FSharpList<int> x) {
            return ListModule.Append(prefix_.Value, x);
        }

        public FSharpRef<FSharpList<int>> prefix_;

        internal PrefixAppender(FSharpRef<FSharpList<int>> prefix_) {
            this.prefix_ = prefix_;
        }
    }

    /// <summary>
    /// Loops until PartitionOptimal returns a non-empty list for the remaining target p. Each
    /// failed round moves the largest fitting value into prefix_ and lowers p by that value.
    /// </summary>
    [Serializable]
    internal class GreedyPartitioner : OptimizedClosures.FSharpFunc<IEnumerable<int>, int, FSharpList<FSharpList<int>>> {
        public override FSharpList<FSharpList<int>> Invoke(IEnumerable<int> nums, int p) {
            while (true) {
                FSharpList<FSharpList<int>> found = Default.PartitionOptimal(nums, p);
                if (!ListModule.IsEmpty(found))
                    return ListModule.Map(new PrefixAppender(prefix_), found);
                Tuple<IEnumerable<int>, int> split = FSharpFunc<IEnumerable<int>, int>.InvokeFast<Tuple<IEnumerable<int>, int>>(getMax_, nums, p);
                int largest = split.Item2;
                IEnumerable<int> rest = split.Item1;
                // prefix_ is appended to, never reset, so values picked in earlier rounds stay in
                // front.
                prefix_.Value = ListModule.Append(prefix_.Value, FSharpList<int>.Cons(largest, FSharpList<int>.Empty));
                // Example p = 20 with largest value 7: the next round works on 13 with the same
                // nums, still including 7.
                p = p - largest;
                nums = rest;
            }
        }

        public FSharpFunc<IEnumerable<int>, FSharpFunc<int, Tuple<IEnumerable<int>, int>>> getMax_;

        public FSharpRef<FSharpList<int>> prefix_;

        internal GreedyPartitioner(FSharpFunc<IEnumerable<int>, FSharpFunc<int, Tuple<IEnumerable<int>, int>>> getMax_, FSharpRef<FSharpList<int>> prefix_) {
            this.getMax_ = getMax_;
            this.prefix_ = prefix_;
        }
    }

    /// <summary>
    /// Generic function value; each Specialize&lt;T&gt;() call builds a new LengthGetter&lt;T&gt;
    /// tied to this owner.
    /// </summary>
    [Serializable]
    internal class LengthTypeFunc : FSharpTypeFunc {
        public override object Specialize<T>() {
            return new LengthGetter<T>(this);
        }

        internal LengthTypeFunc() {
        }
    }

    /// <summary>
    /// Returns the length of the first inner list, not the number of lists, and 0 for an empty
    /// outer list. Example: [[5; 5; 3]; [7; 3; 3]] gives 3.
    /// </summary>
    [Serializable]
    internal class LengthGetter<T> : FSharpFunc<FSharpList<FSharpList<T>>, int> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public LengthTypeFunc owner;

        [DebuggerNonUserCode]
        internal LengthGetter(LengthTypeFunc owner) {
            this.owner = owner;
        }

        [DebuggerNonUserCode]
        public override int Invoke(FSharpList<FSharpList<T>> list) {
            if (ListModule.IsEmpty(list))
                return 0;
            else return ListModule.Length(list[0]);
        }
    }

    /// <summary>
    /// Keeps lists at least diffN shorter than len_. With len_ = 5, lengths of 3 and below pass and
    /// 4 does not.
    /// </summary>
    [Serializable]
    internal class MinDifferenceFilter : FSharpFunc<FSharpList<int>, bool> {
        public override bool Invoke(FSharpList<int> x) {
            return len_ - ListModule.Length(x) >= Default.diffN;
        }

        public int len_;

        internal MinDifferenceFilter(int len_) {
            this.len_ = len_;
        }
    }

    /// <summary>
    /// For the target raised by n, runs PartitionOptimal on the unfiltered list_ and keeps the
    /// results short enough for MinDifferenceFilter. It returns them with the length of the first
    /// kept list, or 0 when none is kept.
    /// </summary>
    [Serializable]
    internal class PartitionCountFunc : FSharpFunc<int, Tuple<int, FSharpList<FSharpList<int>>>> {
        public override Tuple<int, FSharpList<FSharpList<int>>> Invoke(int n) {
            FSharpList<FSharpList<int>> tmp;
            tmp = ListModule.Filter(new MinDifferenceFilter(len_), Default.PartitionOptimal(list_, p_ + n));
            return new Tuple<int, FSharpList<FSharpList<int>>>(((FSharpFunc<FSharpList<FSharpList<int>>, int>)getLen_.Specialize<int>()).Invoke(tmp), tmp);
        }

        public int p_;

        public IEnumerable<int> list_;

        public FSharpTypeFunc getLen_;

        public int len_;

        internal PartitionCountFunc(int p_, IEnumerable<int> list_, FSharpTypeFunc getLen_, int len_) {
            this.p_ = p_;
            this.list_ = list_;
            this.getLen_ = getLen_;
            this.len_ = len_;
        }
    }

    /// <summary>
    /// Tries the targets p_ + 1 and p_ + 2 and returns at most two tagged results. The +1 result is
    /// kept whenever it is non-empty; the +2 result is kept only if its first list is shorter than
    /// the +1 result's or the +1 result is empty.
    /// </summary>
    [Serializable]
    internal class AllPartitionsFunc : FSharpFunc<Unit, FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>> {
        public override FSharpList<Tuple<FSharpList<FSharpList<int>>, int>> Invoke(Unit unitVar0) {
            FSharpFunc<int, Tuple<int, FSharpList<FSharpList<int>>>> restFen;
            restFen = new PartitionCountFunc(p_, list_, getLen_, len_);

            Tuple<int, FSharpList<FSharpList<int>>> t1;
            t1 = restFen.Invoke(1);
            int count1;
            count1 = t1.Item1;
            FSharpList<FSharpList<int>> parts1;
            parts1 = t1.Item2;
            Tuple<int, FSharpList<FSharpList<int>>> t2;
            t2 = restFen.Invoke(2);
            int count2;
            count2 = t2.Item1;
            FSharpList<FSharpList<int>> parts2;
            parts2 = t2.Item2;
            FSharpList<Tuple<FSharpList<FSharpList<int>>, int>> l1_;
            // The count values are first-list lengths from LengthGetter, so count1 = 0 means no +1
            // result was kept.
            l1_ = count1 != 0 ? FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Cons(new Tuple<FSharpList<FSharpList<int>>, int>(parts1, 1), FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Empty) : FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Empty;
            FSharpList<Tuple<FSharpList<FSharpList<int>>, int>> l2_;
            // Example count1 = 3, count2 = 2: both results are returned, tagged 1 and 2. With
            // count2 = 3, only the +1 result remains.
            l2_ = count2 != 0 && (count2 < count1 || count1 == 0) ? FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Cons(new Tuple<FSharpList<FSharpList<int>>, int>(parts2, 2), FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Empty) : FSharpList<Tuple<FSharpList<FSharpList<int>>, int>>.Empty;
            return ListModule.Append(l1_, l2_);
        }

        public int p_;

        public IEnumerable<int> list_;

        public FSharpTypeFunc getLen_;

        public int len_;

        internal AllPartitionsFunc(int p_, IEnumerable<int> list_, FSharpTypeFunc getLen_, int len_) {
            this.p_ = p_;
            this.list_ = list_;
            this.getLen_ = getLen_;
            this.len_ = len_;
        }
    }

    /// <summary>
    /// True for lists with fewer than three values; GetAllFenTie stops early when any greedy list
    /// passes it.
    /// </summary>
    [Serializable]
    internal class ShortListFilter : FSharpFunc<FSharpList<int>, bool> {
        public override bool Invoke(FSharpList<int> x) {
            return ListModule.Length(x) < 3;
        }

        internal ShortListFilter() {
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class Num {
        /// <summary>
        /// Fixed-point decimal produced by Div: a whole part, the fraction digits as an integer in
        /// Dot, and Digits, the number of decimal places.
        /// </summary>
        public BigInteger IntegerPart {
            get {
                return this.integerPart;
            }
        }

        public BigInteger Dot {
            get {
                return this.dot;
            }
        }

        public int Digits {
            get {
                return this.digits;
            }
        }

        /// <summary>
        /// Pads Dot with leading zeros to Digits places, so a whole part of 0 with Dot 25 and
        /// Digits 3 prints as 0.025.
        /// </summary>
        public override string ToString() {
            return this.integerPart.ToString() + "." + this.dot.ToString().PadLeft(this.digits, '0');
        }

        internal BigInteger integerPart;

        internal BigInteger dot;

        internal int digits;
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class LinearTerms : IComparable {
        /// <summary>
        /// Three ints; equality, hashing and ordering all work field by field on First, Second and
        /// Third.
        /// </summary>
        public int First {
            get {
                return this.first;
            }
        }

        public int Second {
            get {
                return this.second;
            }
        }

        public int Third {
            get {
                return this.third;
            }
        }

        public override string ToString() {
            return this.first.ToString() + "*" + this.second.ToString() + "*" + this.third.ToString();
        }

        /// <summary>
        /// obj is cast without a type test, so it must be a non-null LinearTerms.
        /// </summary>
        public override bool Equals(object obj) {
            LinearTerms self = this;
            return self.First.Equals(((LinearTerms)(obj)).First) && self.Second.Equals(((LinearTerms)(obj)).Second) && self.Third.Equals(((LinearTerms)(obj)).Third);
        }

        /// <summary>
        /// Bitwise OR of the three hashes, which for int are the values themselves. Equal objects
        /// hash alike, and (1, 2, 4) and (7, 0, 0) both give 7.
        /// </summary>
        public override int GetHashCode() {
            LinearTerms self = this;
            return self.First.GetHashCode() | self.Second.GetHashCode() | self.Third.GetHashCode();
        }

        /// <summary>
        /// Lexicographic by First, then Second, then Third through Compare3; for example (1, 5, 0)
        /// sorts before (2, 0, 0).
        /// </summary>
        int IComparable.CompareTo(object other) {
            LinearTerms self;
            self = this;
            return Compare3(self.First, self.Second, self.Third, ((LinearTerms)(other)).First, ((LinearTerms)(other)).Second, ((LinearTerms)(other)).Third);
        }

        internal int third;

        internal int second;

        internal int first;
    }
}
