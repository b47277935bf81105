/*
 * Serializable function objects, each an FSharpFunc subclass whose constructor stores captured
 * values in public fields and whose Invoke does the work, serve four kinds of numeric layout code:
 * determinants of float[,] matrices, cubic-spline terms over lists of PointF, piecewise functions
 * that extend as straight lines past their ends, and a bisection search for where a function meets
 * a level. Two- and three-argument closures derive from OptimizedClosures and are called through
 * InvokeFast. Several fields have the exact shape of another class here, such as
 * RecursiveDeterminant.sub and QuadrantSplitter, or RootSetCollector's InOrDecrease and linearV
 * and CrossingTest and LinearBisectionSearch, so the pieces can be composed.
 */
namespace Layout {
  internal static class Closures {
    /// <summary>
    /// Predicate that is true when its argument is at least curr; a NaN on either side makes the
    /// comparison false.
    /// </summary>
    [global::System.Serializable]
    internal class ThresholdAtLeast : global::Microsoft.FSharp.Core.FSharpFunc<double, bool> {
      public double curr;
      internal ThresholdAtLeast(double curr) {
        this.curr = curr;
      }
      public override bool Invoke(double x) {
        return x >= this.curr;
      }
    }
    /// <summary>
    /// Compares characters by their UTF-16 code unit, with no culture or case folding, so 'a' and
    /// 'A' differ.
    /// </summary>
    [global::System.Serializable]
    internal class CharEquality : global::Microsoft.FSharp.Core.FSharpFunc<char, bool> {
      public char tmp;
      internal CharEquality(char tmp) {
        this.tmp = tmp;
      }
      public override bool Invoke(char x) {
        return (int) x == (int) this.tmp;
      }
    }
    /// <summary>
    /// Returns 1 when the captured Value is greater than the argument under F# generic comparison,
    /// and 0 otherwise, so equal and smaller arguments both give 0. With Value 5, an argument of 3
    /// gives 1, while 5 or 7 give 0.
    /// </summary>
    [global::System.Serializable]
    internal class GenericComparer2<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, int> {
      public T Value;
      internal GenericComparer2(T x) {
        this.Value = x;
      }
      public override int Invoke(T y) {
        T x = this.Value;
        T y1 = y;
        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic(x, y1)) {
          return 1;
        } else {
          return 0;
        }
      }
    }
    /// <summary>
    /// Wraps Default.IsPrime so it can be passed wherever an int-to-bool FSharpFunc is expected;
    /// the argument goes through unchanged.
    /// </summary>
    [global::System.Serializable]
    internal class PrimeTest : global::Microsoft.FSharp.Core.FSharpFunc<int, bool> {
      internal PrimeTest() {
      }
      public override bool Invoke(int n) {
        return global::Default.IsPrime(n);
      }
    }
    /// <summary>
    /// Wraps Default.GetPrimes as an int-to-sequence FSharpFunc; the argument goes through
    /// unchanged.
    /// </summary>
    [global::System.Serializable]
    internal class PrimeSequence : global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.Collections.Generic.IEnumerable<int>> {
      internal PrimeSequence() {
      }
      public override global::System.Collections.Generic.IEnumerable<int> Invoke(int n) {
        return global::Default.GetPrimes(n);
      }
    }
    /// <summary>
    /// Reads entry (row, col) of the minor of Matrix that drops row 0 and column jumpC, taking it
    /// straight from Matrix without building a copy.
    /// </summary>
    [global::System.Serializable]
    internal class DeterminantLookup : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, int>, float> {
      public float[,] Matrix;
      public int jumpC;
      internal DeterminantLookup(float[,] det, int jumpC) {
        this.Matrix = det;
        this.jumpC = jumpC;
      }
      public override float Invoke(global::System.Tuple<int, int> tupledArg) {
        int row = tupledArg.Item1;
        int col = tupledArg.Item2;
        float[,] arr = this.Matrix;
        // The minor begins at row 1 of Matrix, so every row index moves down by one.
        int y = 1 + row;
        // Columns at or past the dropped one move right by one: with jumpC 1, (0,0) reads
        // Matrix[1,0] and (0,1) reads Matrix[1,2].
        if (col >= this.jumpC) {
          col = col + 1;
        }
        return arr[y, col];
      }
    }
    /// <summary>
    /// Ignores its unit argument and returns the fixed value 123 on every call.
    /// </summary>
    [global::System.Serializable]
    internal class ConstantValue : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int> {
      internal ConstantValue() {
      }
      public override int Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        return 123;
      }
    }
    /// <summary>
    /// With len 1 the captured Matrix's single entry is returned and arr is ignored; otherwise arr
    /// is treated as 2 by 2 and only its top-left block is read.
    /// </summary>
    [global::System.Serializable]
    internal class Det2Evaluator : global::Microsoft.FSharp.Core.FSharpFunc<float[,], float> {
      public float[,] Matrix;
      public int len;
      internal Det2Evaluator(float[,] det, int len) {
        this.Matrix = det;
        this.len = len;
      }
      public override float Invoke(float[,] arr) {
        if (this.len == 1) {
          return this.Matrix[0, 0];
        } else {
          // ad - cb for arr [[a,b],[c,d]]: [[1,2],[3,4]] gives 1*4 - 3*2 = -2.
          return arr[0, 0] * arr[1, 1] - arr[1, 0] * arr[0, 1];
        }
      }
    }
    [global::System.Serializable]
    internal class SubMatrixSplitter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<float[,], int, float[,]> {
      internal SubMatrixSplitter() {
      }
      /// <summary>
      /// The minor of row 0 and column col, as DeterminantLookup reads it.
      /// </summary>
      public override float[,] Invoke(float[,] d, int col) {
        // A fresh SubMatrixCopier is made on each call; fixing its row at 0 matches the one-row
        // shift DeterminantLookup applies.
        return new SubMatrixCopier().Invoke(d, 0, col);
      }
    }
    [global::System.Serializable]
    internal class DeterminantExpansion : global::Microsoft.FSharp.Core.FSharpFunc<float[,], float> {
      /// <summary>
      /// Determinant applied to each minor; handing in this same object, or a size-dispatching
      /// closure, decides how far down the expansion recurses.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<float[,], float> sub;
      /// <summary>
      /// Curried (matrix)(column) to minor; InvokeFast takes the direct two-argument path when this
      /// is an OptimizedClosures function such as SubMatrixSplitter.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, float[,]>> Expander;
      internal DeterminantExpansion(global::Microsoft.FSharp.Core.FSharpFunc<float[,], float> sub, global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, float[,]>> yu) {
        this.sub = sub;
        this.Expander = yu;
      }
      /// <summary>
      /// Expansion along row 0: the sum of (-1)^j d[0,j] times sub of the minor Expander gives for
      /// column j. Empty is 1.
      /// </summary>
      public override float Invoke(float[,] d) {
        // Only the row count is read; d is taken to be square, because the loop also walks that
        // many columns of row 0.
        int n = global::Microsoft.FSharp.Collections.Array2DModule.Length1(d);
        if (n == 0) {
          return 1f;
        }
        if (n == 1) {
          return d[0, 0];
        }
        float acc = 0f;
        for (int j = 0; j < n; j++) {
          // Signs alternate from + at column 0, the cofactor signs for row 0. For [[1,2],[3,4]],
          // with minors [[4]] and [[3]], acc is +1*4 - 2*3 = -2.
          float sign = j % 2 == 0 ? 1f : -1f;
          acc += sign * d[0, j] * this.sub.Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float[,], int>.InvokeFast(this.Expander, d, j));
        }
        return acc;
      }
    }
    /// <summary>
    /// Predicate that keeps only the captured Index; IntMatchFilter below performs the same test.
    /// </summary>
    [global::System.Serializable]
    internal class IntEqualsFilter : global::Microsoft.FSharp.Core.FSharpFunc<int, bool> {
      public int Index;
      internal IntEqualsFilter(int i) {
        this.Index = i;
      }
      public override bool Invoke(int x) {
        return x == this.Index;
      }
    }
    /// <summary>
    /// Same test as IntEqualsFilter: true only when x equals Index.
    /// </summary>
    [global::System.Serializable]
    internal class IntMatchFilter : global::Microsoft.FSharp.Core.FSharpFunc<int, bool> {
      public int Index;
      internal IntMatchFilter(int i) {
        this.Index = i;
      }
      public override bool Invoke(int x) {
        return x == this.Index;
      }
    }
    /// <summary>
    /// Matrix is read at absolute row and column indexes; len is the row at which the recursion
    /// stops, so it must not exceed Matrix's row count.
    /// </summary>
    [global::System.Serializable]
    internal class ListDeterminantFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Collections.FSharpList<int>, float> {
      public float[,] Matrix;
      public int len;
      internal ListDeterminantFolder(float[,] det, int len) {
        this.Matrix = det;
        this.len = len;
      }
      /// <summary>
      /// Determinant of rows row..len-1 of Matrix taken at the columns cols (in order): expansion
      /// along that first row, the k-th column of cols with sign (-1)^k. No columns give 1.
      /// </summary>
      public override float Invoke(int row, global::Microsoft.FSharp.Collections.FSharpList<int> cols) {
        // Running past len rows returns 1 even if columns remain, and an empty column list returns
        // 1 even if rows remain; both are the empty-product base.
        if (row >= this.len || cols.IsEmpty) {
          return 1f;
        }
        float acc = 0f;
        int k = 0;
        foreach (int c in cols) {
          float sign = k % 2 == 0 ? 1f : -1f;
          // ListModule.Except removes c and keeps the other columns in their order, which the
          // alternating sign relies on; it yields only distinct items, so a column repeated in
          // cols collapses to one.
          global::Microsoft.FSharp.Collections.FSharpList<int> rest = global::Microsoft.FSharp.Collections.ListModule.Except(new[] { c }, cols);
          // Each level recurses once per remaining column, so n columns cost n factorial products.
          // For Matrix [[a,b],[c,d]], Invoke(0,[0;1]) gives +a*Invoke(1,[1]) = a*d, then
          // -b*Invoke(1,[0]) = -b*c, in all ad - bc.
          acc += sign * this.Matrix[row, c] * this.Invoke(row + 1, rest);
          k++;
        }
        return acc;
      }
    }
    [global::System.Serializable]
    internal class QuadrantSplitter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<float[,], int, global::System.Tuple<float[,], float[,], float[,], float[,]>> {
      internal QuadrantSplitter() {
      }
      /// <summary>
      /// Splits off the first column's pivot, as Default.SubMatrixSplitter does: ([pivot], S, [0],
      /// [0]) with S the Schur complement, or ([0], [0], [pivot], S) when the pivot row had to be
      /// swapped to the top; a zero column gives four [0].
      /// </summary>
      public override global::System.Tuple<float[,], float[,], float[,], float[,]> Invoke(float[,] d, int t) {
        // Every placeholder block is the same 1 by 1 zero array; it is only read, and its
        // determinant 0 cancels the product it stands in.
        float[,] zero = new float[,] { { 0f } };
        int p = 0;
        while (p < t && d[p, 0] == 0f) p++;
        // All t entries of column 0 are zero, so the determinant is 0; four zero blocks make
        // RecursiveDeterminant's d11*d21 - d12*d22 come out 0*0 - 0*0.
        if (p == t) {
          return new global::System.Tuple<float[,], float[,], float[,], float[,]>(zero, zero, zero, zero);
        }
        float pivot = d[p, 0];
        // The reduced block is (t-1) by (t-1), and with t 1 it is empty. Both loops read t columns
        // as well as t rows, so t must match d's size.
        float[,] sc = new float[t - 1, t - 1];
        for (int i = 1; i < t; i++) {
          // Row p takes row 0's place, the swap that brings the pivot to the top; because i starts
          // at 1, row 0 is never reduced against itself.
          int r = i == p ? 0 : i;
          for (int j = 1; j < t; j++) {
            // Eliminates column 0 by subtracting d[r,0]/pivot times the pivot row, keeping columns
            // 1 and up. With d = [[0,2],[3,4]] and t 2: p is 1, pivot 3, i 1 reads row 0, and the
            // entry is 2 - 0*4/3 = 2.
            sc[i - 1, j - 1] = d[r, j] - d[r, 0] * d[p, j] / pivot;
          }
        }
        float[,] pv = new float[,] { { pivot } };
        // With no swap the caller's formula reads pivot*det(S) - 0*0; after the swap it reads 0*0
        // - pivot*det(S), the sign flip a row exchange needs. In the trace above that is 0 - 3*2 =
        // -6, matching 0*4 - 2*3.
        return p == 0 ? new global::System.Tuple<float[,], float[,], float[,], float[,]>(pv, sc, zero, zero)
                      : new global::System.Tuple<float[,], float[,], float[,], float[,]>(zero, zero, pv, sc);
      }
    }
    /// <summary>
    /// Determinant of a square float[,] that removes one row and column per call until the size
    /// drops to four or less.
    /// </summary>
    [global::System.Serializable]
    internal class RecursiveDeterminant : global::Microsoft.FSharp.Core.FSharpFunc<float[,], float> {
      /// <summary>
      /// Curried (matrix)(size) to a four-block tuple, the shape QuadrantSplitter produces; it is
      /// called only for sizes five and up.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.Tuple<float[,], float[,], float[,], float[,]>>> sub;
      internal RecursiveDeterminant(global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.Tuple<float[,], float[,], float[,], float[,]>>> sub) {
        this.sub = sub;
      }
      public override float Invoke(float[,] d) {
        // Size comes from the row count alone; d is treated as square.
        int t = global::Microsoft.FSharp.Collections.Array2DModule.Length1(d);
        int tag = t;
        switch (tag) {
          case 0:
          {
            // An empty matrix gives 1, the empty product.
            return 1f;
          }
          case 1:
          {
            return d[0, 0];
          }
          // Sizes 2 to 4 are handed to Maths.Det2, Det3 and Det4 instead of being reduced further.
          case 2:
          {
            float[,] arr = d;
            return global::Belvotra.PackMage.FSharp.Maths.Det2(arr);
          }
          case 3:
          {
            float[,] arr = d;
            return global::Belvotra.PackMage.FSharp.Maths.Det3(arr);
          }
          case 4:
          {
            float[,] arr = d;
            return global::Belvotra.PackMage.FSharp.Maths.Det4(arr);
          }
          default:
          {
            // sub receives t along with d, so the splitter does not have to measure d itself.
            global::System.Tuple<float[,], float[,], float[,], float[,]> it = global::Microsoft.FSharp.Core.FSharpFunc<float[,], int>.InvokeFast(this.sub, d, t);
            global::System.Tuple<float[,], float[,], float[,], float[,]> matchValue = it;
            float[,] d11 = matchValue.Item1;
            float[,] d21 = matchValue.Item2;
            float[,] d12 = matchValue.Item3;
            float[,] d22 = matchValue.Item4;
            // Four recursive calls, but with QuadrantSplitter's output three get a 1 by 1 block
            // and return at once, so each level makes one real recursion on a block one size
            // smaller.
            return this.Invoke(d11) * this.Invoke(d21) - this.Invoke(d12) * this.Invoke(d22);
          }
        }
      }
    }
    /// <summary>
    /// Width along X of segment i, from Points[i] to Points[i+1]; i+1 must be a valid index.
    /// FSharpList indexing walks from the head, so each call costs time in proportion to i.
    /// </summary>
    [global::System.Serializable]
    internal class PointXDelta : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> Points;
      internal PointXDelta(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts) {
        this.Points = pts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg1 = this.Points[i + 1];
        float item1 = _arg1.X;
        global::System.Drawing.PointF _arg2 = this.Points[i];
        float item2 = _arg2.X;
        return item1 - item2;
      }
    }
    /// <summary>
    /// The value for n is the determinant of rows and columns 1 to n of the tridiagonal system
    /// IndexedSplineTerm describes, computed with the three-term recurrence on Term's interval
    /// widths.
    /// </summary>
    [global::System.Serializable]
    internal class ChebyshevRecurrence : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Term;
      internal ChebyshevRecurrence(global::Microsoft.FSharp.Core.FSharpFunc<int, float> h) {
        this.Term = h;
      }
      public override float Invoke(int n) {
        // n 0 stands for the empty determinant, 1; the n == 2 branch is the general step with that
        // 1 written in.
        if (n == 0) {
          return 1f;
        } else {
          if (n == 1) {
            return 2f * (this.Term.Invoke(0) + this.Term.Invoke(1));
          } else {
            if (n == 2) {
              return 2f * (this.Term.Invoke(1) + this.Term.Invoke(2)) * this.Invoke(1) - this.Term.Invoke(1) * this.Term.Invoke(1);
            } else {
              // With Term constantly 1 the values run 1, 4, 15, 56: 4*4 - 1*1 = 15 and 4*15 - 1*4
              // = 56. Each step calls itself twice with no caching, so the call count grows like
              // the Fibonacci numbers; a negative n never reaches a base case.
              return 2f * (this.Term.Invoke(n - 1) + this.Term.Invoke(n)) * this.Invoke(n - 1) - this.Term.Invoke(n - 1) * this.Term.Invoke(n - 1) * this.Invoke(n - 2);
            }
          }
        }
      }
    }
    /// <summary>
    /// Same X width as PointXDelta, measured from Points[offset] on: with offset 2, i 0 gives
    /// Points[3].X - Points[2].X.
    /// </summary>
    [global::System.Serializable]
    internal class OffsetPointXDelta : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> Points;
      public int offset;
      internal OffsetPointXDelta(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts, int offset) {
        this.Points = pts;
        this.offset = offset;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg3 = this.Points[i + 1 + this.offset];
        float item18 = _arg3.X;
        global::System.Drawing.PointF _arg4 = this.Points[i + this.offset];
        float item25 = _arg4.X;
        return item18 - item25;
      }
    }
    /// <summary>
    /// Same recurrence, step for step, as ChebyshevRecurrence, over the widths Term supplies.
    /// </summary>
    [global::System.Serializable]
    internal class LegendreRecurrence : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Term;
      internal LegendreRecurrence(global::Microsoft.FSharp.Core.FSharpFunc<int, float> h) {
        this.Term = h;
      }
      public override float Invoke(int n) {
        if (n == 0) {
          return 1f;
        } else {
          if (n == 1) {
            return 2f * (this.Term.Invoke(0) + this.Term.Invoke(1));
          } else {
            if (n == 2) {
              return 2f * (this.Term.Invoke(1) + this.Term.Invoke(2)) * this.Invoke(1) - this.Term.Invoke(1) * this.Term.Invoke(1);
            } else {
              // Term(n-1) appears squared because the system is symmetric: the entry left of the
              // diagonal in row n and the one right of it in row n-1 are both Term(n-1).
              return 2f * (this.Term.Invoke(n - 1) + this.Term.Invoke(n)) * this.Invoke(n - 1) - this.Term.Invoke(n - 1) * this.Term.Invoke(n - 1) * this.Invoke(n - 2);
            }
          }
        }
      }
    }
    /// <summary>
    /// SubMatrixSplitter creates one of these per call and fixes r at 0.
    /// </summary>
    [global::System.Serializable]
    internal class SubMatrixCopier : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<float[,], int, int, float[,]> {
      internal SubMatrixCopier() {
      }
      /// <summary>
      /// A copy of d without row r and column c.
      /// </summary>
      public override float[,] Invoke(float[,] d, int r, int c) {
        // Rows and columns are measured separately, so d need not be square.
        int rows = global::Microsoft.FSharp.Collections.Array2DModule.Length1(d);
        int cols = global::Microsoft.FSharp.Collections.Array2DModule.Length2(d);
        // d needs at least one row and one column: a zero length makes this size -1, and C# array
        // creation then throws OverflowException.
        float[,] res = new float[rows - 1, cols - 1];
        for (int i = 0; i < rows - 1; i++) {
          for (int j = 0; j < cols - 1; j++) {
            // Indexes before the removed one copy straight across and later ones shift by one:
            // removing row 1 and column 1 of a 3 by 3 keeps rows 0 and 2 and columns 0 and 2. An r
            // or c at or past the end drops the last row or column.
            res[i, j] = d[i < r ? i : i + 1, j < c ? j : j + 1];
          }
        }
        return res;
      }
    }
    /// <summary>
    /// Fold step that multiplies the running product by Matrix[rIdx, rIdx]; folded from 1 over
    /// 0..k-1 it gives the product of the first k diagonal entries.
    /// </summary>
    [global::System.Serializable]
    internal class DiagonalProductFold : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<float, int, float> {
      public float[,] Matrix;
      internal DiagonalProductFold(float[,] det2) {
        this.Matrix = det2;
      }
      public override float Invoke(float acc, int rIdx) {
        return acc * this.Matrix[rIdx, rIdx];
      }
    }
    /// <summary>
    /// Handles sizes 0 to 4 as RecursiveDeterminant does; larger matrices are cut along the
    /// diagonal at r and idx into three square blocks.
    /// </summary>
    [global::System.Serializable]
    internal class BlockDeterminant : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<float[,], int, float> {
      public int idx;
      internal BlockDeterminant(int idx) {
        this.idx = idx;
      }
      public override float Invoke(float[,] d, int r) {
        int t = global::Microsoft.FSharp.Collections.Array2DModule.Length1(d);
        int tag = t;
        switch (tag) {
          case 0:
          {
            return 1f;
          }
          case 1:
          {
            return d[0, 0];
          }
          case 2:
          {
            float[,] arr = d;
            return global::Belvotra.PackMage.FSharp.Maths.Det2(arr);
          }
          case 3:
          {
            float[,] arr = d;
            return global::Belvotra.PackMage.FSharp.Maths.Det3(arr);
          }
          case 4:
          {
            float[,] arr = d;
            return global::Belvotra.PackMage.FSharp.Maths.Det4(arr);
          }
          default:
          {
            // The cut points are put in order, i = min(r, idx) and j = max(r, idx), whichever way
            // round they arrive.
            global::System.Tuple<int, int> scrutinee;
            int x = r;
            int y = this.idx;
            if (x >= y) {
              x = y;
            }
            int x1 = r;
            int y1 = this.idx;
            if (x1 >= y1) {
              y1 = x1;
            }
            scrutinee = new global::System.Tuple<int, int>(x, y1);
            int j = scrutinee.Item2;
            int i = scrutinee.Item1;
            // The blocks cover rows and columns 0..i-1, i..j-1 and j..t-1, so 0 <= i <= j <= t is
            // needed. With t 6, r 4 and idx 2: i is 2, j is 4, and all three blocks are 2 by 2.
            float[,] dphi = global::Microsoft.FSharp.Collections.Array2DModule.Create(i, i, 0f);
            float[,] t4f = global::Microsoft.FSharp.Collections.Array2DModule.Create(j - i, j - i, 0f);
            float[,] tfn = global::Microsoft.FSharp.Collections.Array2DModule.Create(t - j, t - j, 0f);
            // Each block is filled from d by Maths.Copy2D with its offset on the diagonal.
            global::Belvotra.PackMage.FSharp.Maths.Copy2D(d, dphi, 0, 0);
            global::Belvotra.PackMage.FSharp.Maths.Copy2D(d, t4f, i, i);
            global::Belvotra.PackMage.FSharp.Maths.Copy2D(d, tfn, j, j);
            // GetD of the outer blocks times the middle block's diagonal product; entries of d
            // outside the three diagonal blocks are never read. When i equals j the range 0..-1 is
            // empty, the fold returns its seed, and the middle factor is 1.
            return global::Belvotra.PackMage.FSharp.Maths.GetD(dphi) * global::Microsoft.FSharp.Collections.ArrayModule.Fold((global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.FSharpFunc<int, float>>)(new global::Layout.Closures.DiagonalProductFold(t4f)), 1f, global::Microsoft.FSharp.Collections.SeqModule.ToArray(global::Microsoft.FSharp.Core.Operators.CreateSequence(global::Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(0, 1, j - i - 1)))) * global::Belvotra.PackMage.FSharp.Maths.GetD(tfn);
          }
        }
      }
    }
    /// <summary>
    /// One fold step of expansion down column idx of Matrix: adds the entry at (row, idx), times
    /// its sign, times what Minor gives for the array Expander returns for (Matrix, row, idx);
    /// SubMatrixCopier has Expander's shape.
    /// </summary>
    [global::System.Serializable]
    internal class CofactorExpansionStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<float, int, float> {
      public float[,] Matrix;
      public int idx;
      public global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<int, float[,]>>> Expander;
      public global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, float>> Minor;
      internal CofactorExpansionStep(float[,] det, int idx, global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<int, float[,]>>> yu, global::Microsoft.FSharp.Core.FSharpFunc<float[,], global::Microsoft.FSharp.Core.FSharpFunc<int, float>> toDo) {
        this.Matrix = det;
        this.idx = idx;
        this.Expander = yu;
        this.Minor = toDo;
      }
      public override float Invoke(float acc, int row) {
        float x = acc;
        float x1 = this.Matrix[row, this.idx];
        // (-1)^(row+idx) through Math.Pow; the exponent is a whole number, so the result is
        // exactly 1 or -1, and row 1 with idx 0 gives -1.
        double x2 = (double) (-1f);
        float x3 = row + this.idx;
        double sign = global::System.Math.Pow(x2, (double) x3);
        // Minor receives the reduced array together with the row index, the shape of a
        // two-argument closure such as BlockDeterminant.
        float x4 = global::Microsoft.FSharp.Core.FSharpFunc<float[,], int>.InvokeFast(this.Minor, global::Microsoft.FSharp.Core.FSharpFunc<float[,], int>.InvokeFast(this.Expander, this.Matrix, row, this.idx), row);
        return x + x1 * (float)sign * x4;
      }
    }
    /// <summary>
    /// Another X gap between consecutive points: with X values 1, 4 and 9, i 0 gives 3 and i 1
    /// gives 5; a list not sorted by X gives negative gaps.
    /// </summary>
    [global::System.Serializable]
    internal class SegmentWidthX : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts;
      internal SegmentWidthX(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts) {
        this.pts = pts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg5 = this.pts[i + 1];
        float item35 = _arg5.X;
        global::System.Drawing.PointF _arg6 = this.pts[i];
        float item42 = _arg6.X;
        return item35 - item42;
      }
    }
    /// <summary>
    /// Right-hand side of the spline system at interior index i: six times the change of slope
    /// across Points[i], each slope being a Y rise over the width Spacing gives.
    /// </summary>
    [global::System.Serializable]
    internal class SplineCurvature : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> Points;
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Spacing;
      internal SplineCurvature(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts, global::Microsoft.FSharp.Core.FSharpFunc<int, float> h) {
        this.Points = pts;
        this.Spacing = h;
      }
      public override float Invoke(int i) {
        // Index 0 returns 1 without reading any point.
        if (i == 0) {
          return 1f;
        } else {
          float i2 = 6f;
          global::System.Drawing.PointF _arg7 = this.Points[i + 1];
          float item49 = _arg7.Y;
          global::System.Drawing.PointF _arg8 = this.Points[i];
          float item57 = _arg8.Y;
          float x = item49 - item57;
          float i19 = this.Spacing.Invoke(i);
          global::System.Drawing.PointF _arg9 = this.Points[i];
          float item61 = _arg9.Y;
          global::System.Drawing.PointF _arg10 = this.Points[i - 1];
          float item72 = _arg10.Y;
          float x1 = item61 - item72;
          float i110 = this.Spacing.Invoke(i - 1);
          // Points (0,0), (1,1), (2,4) with unit spacing give, at i 1, 6*((4-1)/1 - (1-0)/1) = 12.
          // A zero width divides a float by zero, giving infinity or NaN rather than an exception.
          return i2 * (x / i19 - x1 / i110);
        }
      }
    }
    [global::System.Serializable]
    internal class IndexedSplineTerm : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> Points;
      public int idx;
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Term;
      internal IndexedSplineTerm(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts, int idx, global::Microsoft.FSharp.Core.FSharpFunc<int, float> h) {
        this.Points = pts;
        this.idx = idx;
        this.Term = h;
      }
      /// <summary>
      /// Entry i of row idx of the spline system: 2(h(idx-1)+h(idx)) on the diagonal, h(idx-1)
      /// and h(idx) beside it, 0 elsewhere (the terms ChebyshevRecurrence folds).
      /// </summary>
      public override float Invoke(int i) {
        // For idx 0, Term is asked for index -1.
        if (i == this.idx) {
          return 2f * (this.Term.Invoke(this.idx - 1) + this.Term.Invoke(this.idx));
        }
        if (i == this.idx - 1) {
          return this.Term.Invoke(this.idx - 1);
        }
        if (i == this.idx + 1) {
          return this.Term.Invoke(this.idx);
        }
        // Entries more than one from the diagonal are zero, which keeps the system tridiagonal.
        // With Term constantly 1 and idx 2, entries 1, 2 and 3 are 1, 4 and 1.
        return 0f;
      }
    }
    /// <summary>
    /// Hash taken from X alone: points that share X hash alike whatever their Y.
    /// </summary>
    [global::System.Serializable]
    internal class PointXHash : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, int> {
      internal PointXHash() {
      }
      public override int Invoke(global::System.Drawing.PointF x) {
        float value = x.X;
        return value.GetHashCode();
      }
    }
    /// <summary>
    /// Gap between consecutive X values of sortedPts; with the list in ascending X every gap is
    /// zero or positive.
    /// </summary>
    [global::System.Serializable]
    internal class SortedXDelta : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts;
      internal SortedXDelta(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts) {
        this.sortedPts = sortedPts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg1 = this.sortedPts[i + 1];
        float item1 = _arg1.X;
        global::System.Drawing.PointF _arg2 = this.sortedPts[i];
        float item2 = _arg2.X;
        return item1 - item2;
      }
    }
    /// <summary>
    /// X of the i-th sorted point; the list is walked from its head to reach it.
    /// </summary>
    [global::System.Serializable]
    internal class SortedXValue : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts;
      internal SortedXValue(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts) {
        this.sortedPts = sortedPts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg3 = this.sortedPts[i];
        return _arg3.X;
      }
    }
    /// <summary>
    /// Y of the i-th sorted point, read the same way as SortedXValue.
    /// </summary>
    [global::System.Serializable]
    internal class SortedYValue : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts;
      internal SortedYValue(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts) {
        this.sortedPts = sortedPts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg5 = this.sortedPts[i];
        return _arg5.Y;
      }
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    [global::System.Serializable]
    internal class IdentityFloat : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      internal IdentityFloat() {
      }
      public override float Invoke(float x) {
        return x;
      }
    }
    /// <summary>
    /// Cubic on the interval from Xs(Index) to Xs(Index+1), built from the end values Ys and the
    /// Curvatures at both ends; Spacing(Index) is taken as the interval's width.
    /// </summary>
    [global::System.Serializable]
    internal class CubicSplineEvaluator : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Spacing;
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Xs;
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Ys;
      public float[] Curvatures;
      public int Index;
      internal CubicSplineEvaluator(global::Microsoft.FSharp.Core.FSharpFunc<int, float> h, global::Microsoft.FSharp.Core.FSharpFunc<int, float> X, global::Microsoft.FSharp.Core.FSharpFunc<int, float> Y, float[] z, int i) {
        this.Spacing = h;
        this.Xs = X;
        this.Ys = Y;
        this.Curvatures = z;
        this.Index = i;
      }
      public override float Invoke(float x) {
        // First term: each end's curvature times the cube of the distance to the opposite end,
        // over 6h.
        float _arg1 = this.Curvatures[this.Index + 1];
        float _arg2 = x - this.Xs.Invoke(this.Index);
        float _arg3 = 3f;
        // Math.Pow with exponent 3 keeps the sign of a negative base, so an x outside the interval
        // gets the same cubic extended.
        float b1 = (float)global::System.Math.Pow(_arg2, _arg3);
        float _arg4 = this.Curvatures[this.Index];
        float _arg5 = this.Xs.Invoke(this.Index + 1) - x;
        float _arg6 = 3f;
        float b2 = (float)global::System.Math.Pow(_arg5, _arg6);
        float a3 = _arg1 * b1 + _arg4 * b2;
        float d = this.Spacing.Invoke(this.Index);
        // h is read from Spacing several times; a zero width makes each division here infinite or
        // NaN.
        float a13 = a3 / (6f * d);
        float b3 = this.Ys.Invoke(this.Index + 1);
        float d1 = this.Spacing.Invoke(this.Index);
        float a21 = b3 / d1;
        float b4 = this.Spacing.Invoke(this.Index);
        float a31 = b4 * this.Curvatures[this.Index + 1];
        float a32 = a31 / 6f;
        float a41 = a21 - a32;
        float _arg7 = x - this.Xs.Invoke(this.Index);
        float b5 = a41 * _arg7;
        // Linear terms: (y[i+1]/h - h z[i+1]/6)(x - x[i]) plus (y[i]/h - h z[i]/6)(x[i+1] - x). At
        // x = x[i] everything sums to z[i]h^2/6 + y[i] - h^2 z[i]/6 = y[i], so the curve meets the
        // end points.
        float a12 = a13 + b5;
        float b6 = this.Ys.Invoke(this.Index);
        float d2 = this.Spacing.Invoke(this.Index);
        float a22 = b6 / d2;
        float b7 = this.Spacing.Invoke(this.Index);
        float a33 = b7 * this.Curvatures[this.Index];
        float a34 = a33 / 6f;
        float a42 = a22 - a34;
        float _arg8 = this.Xs.Invoke(this.Index + 1) - x;
        float b8 = a42 * _arg8;
        // With both curvatures 0, ends (0,1) and (2,3) and h 2, x 1 gives 3/2*1 + 1/2*1 = 2, plain
        // linear interpolation. Curvatures must hold at least Index+2 entries.
        return a12 + b8;
      }
    }
    /// <summary>
    /// X gap from sortedPts[i] to sortedPts[i+1], computed as SortedXDelta does.
    /// </summary>
    [global::System.Serializable]
    internal class SortedXSpan : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts;
      internal SortedXSpan(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts) {
        this.sortedPts = sortedPts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg4 = this.sortedPts[i + 1];
        float item31 = _arg4.X;
        global::System.Drawing.PointF _arg5 = this.sortedPts[i];
        float item38 = _arg5.X;
        return item31 - item38;
      }
    }
    /// <summary>
    /// X of sortedPts[i].
    /// </summary>
    [global::System.Serializable]
    internal class SortedXAt : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts;
      internal SortedXAt(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts) {
        this.sortedPts = sortedPts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg6 = this.sortedPts[i];
        return _arg6.X;
      }
    }
    /// <summary>
    /// Y of sortedPts[i].
    /// </summary>
    [global::System.Serializable]
    internal class SortedYAt : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts;
      internal SortedYAt(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> sortedPts) {
        this.sortedPts = sortedPts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg7 = this.sortedPts[i];
        return _arg7.Y;
      }
    }
    [global::System.Serializable]
    internal class InsuredSplitter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF>, int, int, float[]> {
      public int insured;
      internal InsuredSplitter(int insured) {
        this.insured = insured;
      }
      /// <summary>
      /// The X values that split the span from pts[i] to pts[j] into insured equal parts, both
      /// ends included.
      /// </summary>
      public override float[] Invoke(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts, int i, int j) {
        // List indexing walks from the head; i and j may come in either order, and j before i
        // gives descending values.
        float x1 = pts[i].X;
        float x2 = pts[j].X;
        // insured+1 values, so both ends appear: x1 0, x2 10 and insured 4 give 0, 2.5, 5, 7.5,
        // 10.
        float[] res = new float[this.insured + 1];
        for (int k = 0; k <= this.insured; k++) {
          // The product is formed before dividing; with insured 0 the single entry is x1 + 0/0,
          // which float arithmetic makes NaN.
          res[k] = x1 + (x2 - x1) * k / this.insured;
        }
        return res;
      }
    }
    /// <summary>
    /// X gap between Points[i+1] and Points[i]; i+1 must be a valid index.
    /// </summary>
    [global::System.Serializable]
    internal class PointXSpan : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> Points;
      internal PointXSpan(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts) {
        this.Points = pts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg1 = this.Points[i + 1];
        float item1 = _arg1.X;
        global::System.Drawing.PointF _arg2 = this.Points[i];
        float item2 = _arg2.X;
        return item1 - item2;
      }
    }
    /// <summary>
    /// X of Points[i].
    /// </summary>
    [global::System.Serializable]
    internal class PointXAt : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> Points;
      internal PointXAt(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts) {
        this.Points = pts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg3 = this.Points[i];
        return _arg3.X;
      }
    }
    /// <summary>
    /// Y of Points[i].
    /// </summary>
    [global::System.Serializable]
    internal class PointYAt : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> Points;
      internal PointYAt(global::Microsoft.FSharp.Collections.FSharpList<global::System.Drawing.PointF> pts) {
        this.Points = pts;
      }
      public override float Invoke(int i) {
        global::System.Drawing.PointF _arg5 = this.Points[i];
        return _arg5.Y;
      }
    }
    /// <summary>
    /// Returns its argument unchanged, like IdentityFloat.
    /// </summary>
    [global::System.Serializable]
    internal class IdentityFloatAlt : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      internal IdentityFloatAlt() {
      }
      public override float Invoke(float x) {
        return x;
      }
    }
    /// <summary>
    /// Same cubic as CubicSplineEvaluator, term by term, over the same five captured values.
    /// </summary>
    [global::System.Serializable]
    internal class CubicSplineEvaluatorAlt : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Spacing;
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Xs;
      public global::Microsoft.FSharp.Core.FSharpFunc<int, float> Ys;
      public float[] Curvatures;
      public int Index;
      internal CubicSplineEvaluatorAlt(global::Microsoft.FSharp.Core.FSharpFunc<int, float> h, global::Microsoft.FSharp.Core.FSharpFunc<int, float> X, global::Microsoft.FSharp.Core.FSharpFunc<int, float> Y, float[] z, int i) {
        this.Spacing = h;
        this.Xs = X;
        this.Ys = Y;
        this.Curvatures = z;
        this.Index = i;
      }
      public override float Invoke(float x) {
        float _arg1 = this.Curvatures[this.Index + 1];
        float _arg2 = x - this.Xs.Invoke(this.Index);
        float _arg3 = 3f;
        float b1 = (float)global::System.Math.Pow(_arg2, _arg3);
        float _arg4 = this.Curvatures[this.Index];
        float _arg5 = this.Xs.Invoke(this.Index + 1) - x;
        float _arg6 = 3f;
        float b2 = (float)global::System.Math.Pow(_arg5, _arg6);
        float a3 = _arg1 * b1 + _arg4 * b2;
        float d = this.Spacing.Invoke(this.Index);
        float a13 = a3 / (6f * d);
        float b3 = this.Ys.Invoke(this.Index + 1);
        float d1 = this.Spacing.Invoke(this.Index);
        float a21 = b3 / d1;
        float b4 = this.Spacing.Invoke(this.Index);
        float a31 = b4 * this.Curvatures[this.Index + 1];
        float a32 = a31 / 6f;
        float a41 = a21 - a32;
        float _arg7 = x - this.Xs.Invoke(this.Index);
        float b5 = a41 * _arg7;
        float a12 = a13 + b5;
        float b6 = this.Ys.Invoke(this.Index);
        float d2 = this.Spacing.Invoke(this.Index);
        float a22 = b6 / d2;
        float b7 = this.Spacing.Invoke(this.Index);
        float a33 = b7 * this.Curvatures[this.Index];
        float a34 = a33 / 6f;
        float a42 = a22 - a34;
        float _arg8 = this.Xs.Invoke(this.Index + 1) - x;
        float b8 = a42 * _arg8;
        return a12 + b8;
      }
    }
    /// <summary>
    /// Selects arr[n]; through three-argument InvokeFast the third argument is applied to the
    /// selected function, so one call evaluates piece n at a point.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetter() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterB : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterB() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterC : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterC() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Straight-line extension left of the pieces, through (area[0], Pieces[0](area[0])) and
    /// (dotSx, Pieces[0](dotSx)), so it starts exactly where the first piece does.
    /// </summary>
    [global::System.Serializable]
    internal class PiecewiseInterpolatorHead : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      public float[] area;
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] Pieces;
      public float dotSx;
      internal PiecewiseInterpolatorHead(float[] area, global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] eq, float dotSx) {
        this.area = area;
        this.Pieces = eq;
        this.dotSx = dotSx;
      }
      public override float Invoke(float x) {
        // Pieces[0] is evaluated at both chord ends on every call, three calls in all with the
        // intercept below.
        float x4 = global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetter(), this.Pieces, 0, this.dotSx);
        float x5 = global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterB(), this.Pieces, 0, this.area[0]);
        float x6 = x - this.area[0];
        float x7 = this.dotSx - this.area[0];
        // Slope times distance from area[0]. With Pieces[0] = x^2, area[0] 1 and dotSx 2 the slope
        // is (4-1)/(2-1) = 3, and x 0 gives 3*(-1) + 1 = -2. A dotSx equal to area[0] divides by
        // zero.
        float _arg1 = (x4 - x5) * x6 / x7;
        float _arg2 = global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterC(), this.Pieces, 0, this.area[0]);
        return _arg1 + _arg2;
      }
    }
    /// <summary>
    /// Mirror of PiecewiseInterpolatorHead on the right: the chord of the last piece between the
    /// last bound and dotEx, extended to x.
    /// </summary>
    [global::System.Serializable]
    internal class PiecewiseInterpolatorTail : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      public float[] area;
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] Pieces;
      public float dotEx;
      internal PiecewiseInterpolatorTail(float[] area, global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] eq, float dotEx) {
        this.area = area;
        this.Pieces = eq;
        this.dotEx = dotEx;
      }
      public override float Invoke(float x) {
        // Enumerable.Last throws InvalidOperationException on an empty Pieces or area; each call
        // evaluates the last piece three times.
        return (global::System.Linq.Enumerable.Last(this.Pieces).Invoke(this.dotEx) - global::System.Linq.Enumerable.Last(this.Pieces).Invoke(global::System.Linq.Enumerable.Last(this.area))) * (x - global::System.Linq.Enumerable.Last(this.area)) / (this.dotEx - global::System.Linq.Enumerable.Last(this.area)) + global::System.Linq.Enumerable.Last(this.Pieces).Invoke(global::System.Linq.Enumerable.Last(this.area));
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterD : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterD() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterE : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterE() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterF : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterF() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Linear scan that chooses which function answers Input: LeftFunc below the first bound of
    /// area, RightFunc above the last, otherwise the piece whose interval holds Input.
    /// </summary>
    [global::System.Serializable]
    internal class PiecewiseSearch : global::Microsoft.FSharp.Core.FSharpFunc<int, float> {
      public float[] area;
      /// <summary>
      /// One function per interval between consecutive bounds of area, so at least area.Length - 1
      /// entries are needed.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] Pieces;
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float> LeftFunc;
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float> RightFunc;
      public float Input;
      internal PiecewiseSearch(float[] area, global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] eq, global::Microsoft.FSharp.Core.FSharpFunc<float, float> Fx1, global::Microsoft.FSharp.Core.FSharpFunc<float, float> Fx2, float x) {
        this.area = area;
        this.Pieces = eq;
        this.LeftFunc = Fx1;
        this.RightFunc = Fx2;
        this.Input = x;
      }
      public override float Invoke(int idx) {
        while (true) {
          // area is taken to be ascending; First and Last are read again on each pass of the loop,
          // and an empty area makes First throw.
          var matchValue = this.Input < global::System.Linq.Enumerable.First(this.area);
          if (matchValue) {
            return this.LeftFunc.Invoke(this.Input);
          } else {
            var matchValue1 = this.Input > global::System.Linq.Enumerable.Last(this.area);
            if (matchValue1) {
              return this.RightFunc.Invoke(this.Input);
            } else {
              // Reached only when no bound is at least Input although Input is not above the last
              // bound, as with a NaN Input: every comparison is false, idx runs off the end, and
              // the last piece answers.
              var matchValue2 = idx >= this.area.Length;
              if (matchValue2) {
                return global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterD(), this.Pieces, this.Pieces.Length - 1, this.Input);
              } else {
                // The first bound not below Input closes the interval, and bound idx belongs to
                // piece idx-1, so a value on a shared boundary goes to the piece on its left. With
                // area [0,1,2]: 1.5 picks Pieces[1], 1 picks Pieces[0], and 0 picks Pieces[0]
                // through the idx 0 case.
                if (this.Input <= this.area[idx]) {
                  var matchValue3 = idx;
                  if (matchValue3 == 0) {
                    return global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterE(), this.Pieces, idx, this.Input);
                  } else {
                    return global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterF(), this.Pieces, idx - 1, this.Input);
                  }
                } else {
                  // Advancing idx and looping takes the place of a tail call, so a long area array
                  // does not deepen the stack.
                  idx = idx + 1;
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Evaluates the piecewise function at x by building a PiecewiseSearch for that x and starting
    /// its scan at bound 0; the search object is new on each call, so calls share no state.
    /// </summary>
    [global::System.Serializable]
    internal class PiecewiseFunction : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      public float[] area;
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] Pieces;
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float> LeftFunc;
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float> RightFunc;
      internal PiecewiseFunction(float[] area, global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] eq, global::Microsoft.FSharp.Core.FSharpFunc<float, float> Fx1, global::Microsoft.FSharp.Core.FSharpFunc<float, float> Fx2) {
        this.area = area;
        this.Pieces = eq;
        this.LeftFunc = Fx1;
        this.RightFunc = Fx2;
      }
      public override float Invoke(float x) {
        global::Microsoft.FSharp.Core.FSharpFunc<int, float> idxJump = new global::Layout.Closures.PiecewiseSearch(this.area, this.Pieces, this.LeftFunc, this.RightFunc, x);
        return idxJump.Invoke(0);
      }
    }
    /// <summary>
    /// Same X-only hash as PointXHash.
    /// </summary>
    [global::System.Serializable]
    internal class PointXHashB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, int> {
      internal PointXHashB() {
      }
      public override int Invoke(global::System.Drawing.PointF x) {
        float value = x.X;
        return value.GetHashCode();
      }
    }
    /// <summary>
    /// Same X-only hash as PointXHash.
    /// </summary>
    [global::System.Serializable]
    internal class PointXHashC : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, int> {
      internal PointXHashC() {
      }
      public override int Invoke(global::System.Drawing.PointF x) {
        float value = x.X;
        return value.GetHashCode();
      }
    }
    /// <summary>
    /// Same X-only hash as PointXHash.
    /// </summary>
    [global::System.Serializable]
    internal class PointXHashD : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, int> {
      internal PointXHashD() {
      }
      public override int Invoke(global::System.Drawing.PointF x) {
        float value = x.X;
        return value.GetHashCode();
      }
    }
    /// <summary>
    /// Maps a data point to screen space: X is shifted by minX, scaled and moved right by offX; Y
    /// is flipped against height, so a larger data Y lands higher on a screen whose y grows
    /// downward.
    /// </summary>
    [global::System.Serializable]
    internal class PointMapper : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, global::System.Drawing.PointF> {
      public int height;
      public float offY;
      public float offX;
      public float scaleX;
      public float scaleY;
      public float minY;
      public float minX;
      internal PointMapper(int height, float offY, float offX, float scaleX, float scaleY, float minY, float minX) {
        this.height = height;
        this.offY = offY;
        this.offX = offX;
        this.scaleX = scaleX;
        this.scaleY = scaleY;
        this.minY = minY;
        this.minX = minX;
      }
      public override global::System.Drawing.PointF Invoke(global::System.Drawing.PointF pt) {
        // Height 100, minY 0, scaleY 2 and offY 10 send Y 5 to 100 - 10 - 10 = 80; minY itself
        // lands at height - offY.
        return new global::System.Drawing.PointF((pt.X - this.minX) * this.scaleX + this.offX, this.height - (pt.Y - this.minY) * this.scaleY - this.offY);
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterG : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterG() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterH : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterH() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterI : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterI() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same selector as FunctionArrayGetter.
    /// </summary>
    [global::System.Serializable]
    internal class FunctionArrayGetterJ : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int, global::Microsoft.FSharp.Core.FSharpFunc<float, float>> {
      internal FunctionArrayGetterJ() {
      }
      public override global::Microsoft.FSharp.Core.FSharpFunc<float, float> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] arr, int n) {
        return arr[n];
      }
    }
    /// <summary>
    /// Same left-hand chord as PiecewiseInterpolatorHead, with the constructor taking the pieces
    /// before the bounds.
    /// </summary>
    [global::System.Serializable]
    internal class PiecewiseInterpolatorHeadAlt : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] Pieces;
      public float[] area;
      public float dotSx;
      internal PiecewiseInterpolatorHeadAlt(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] eq, float[] area, float dotSx) {
        this.Pieces = eq;
        this.area = area;
        this.dotSx = dotSx;
      }
      public override float Invoke(float x) {
        float _arg4 = global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterH(), this.Pieces, 0, this.dotSx);
        float _arg5 = global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterI(), this.Pieces, 0, this.area[0]);
        float _arg6 = x - this.area[0];
        float _arg7 = this.dotSx - this.area[0];
        float _arg8 = (_arg4 - _arg5) * _arg6 / _arg7;
        float _arg9 = global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<float, float>[], int>.InvokeFast(new global::Layout.Closures.FunctionArrayGetterJ(), this.Pieces, 0, this.area[0]);
        return _arg8 + _arg9;
      }
    }
    /// <summary>
    /// Same right-hand chord as PiecewiseInterpolatorTail, worked in named steps; an empty Pieces
    /// or area throws in Enumerable.Last.
    /// </summary>
    [global::System.Serializable]
    internal class PiecewiseInterpolatorTailAlt : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] Pieces;
      public float[] area;
      public float dotEx;
      internal PiecewiseInterpolatorTailAlt(global::Microsoft.FSharp.Core.FSharpFunc<float, float>[] eq, float[] area, float dotEx) {
        this.Pieces = eq;
        this.area = area;
        this.dotEx = dotEx;
      }
      public override float Invoke(float x) {
        float _arg1 = global::System.Linq.Enumerable.Last(this.Pieces).Invoke(this.dotEx) - global::System.Linq.Enumerable.Last(this.Pieces).Invoke(global::System.Linq.Enumerable.Last(this.area));
        float _arg2 = x - global::System.Linq.Enumerable.Last(this.area);
        float _arg3 = _arg1 * _arg2;
        float _arg4 = this.dotEx - global::System.Linq.Enumerable.Last(this.area);
        float _arg5 = _arg3 / _arg4;
        float _arg6 = global::System.Linq.Enumerable.Last(this.Pieces).Invoke(global::System.Linq.Enumerable.Last(this.area));
        return _arg5 + _arg6;
      }
    }
    /// <summary>
    /// Turns a data point into a 5 by 5 marker: the zoomed point less half of 5 on each axis, then
    /// width and height, so the square is centred on it.
    /// </summary>
    [global::System.Serializable]
    internal class PointToMarkerRect : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, global::System.Tuple<float, float, float, float>> {
      public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, global::System.Drawing.PointF> zoom;
      internal PointToMarkerRect(global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, global::System.Drawing.PointF> zoom) {
        this.zoom = zoom;
      }
      public override global::System.Tuple<float, float, float, float> Invoke(global::System.Drawing.PointF pt) {
        global::System.Drawing.PointF _arg1 = this.zoom.Invoke(pt);
        // With the zoomed point at (10, 20) the tuple is (7.5, 17.5, 5, 5).
        float y = 5f;
        float _arg2 = _arg1.X;
        float x1 = y / 2f;
        float x2 = _arg2 - x1;
        float _arg3 = _arg1.Y;
        float x3 = y / 2f;
        float x4 = _arg3 - x3;
        float _arg4 = y;
        float _arg5 = y;
        return new global::System.Tuple<float, float, float, float>(x2, x4, _arg4, _arg5);
      }
    }
    /// <summary>
    /// Key selector returning the point's X.
    /// </summary>
    [global::System.Serializable]
    internal class PointXSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, float> {
      internal PointXSelector() {
      }
      public override float Invoke(global::System.Drawing.PointF a) {
        return a.X;
      }
    }
    /// <summary>
    /// Same X selector as PointXSelector.
    /// </summary>
    [global::System.Serializable]
    internal class PointXSelectorB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, float> {
      internal PointXSelectorB() {
      }
      public override float Invoke(global::System.Drawing.PointF a) {
        return a.X;
      }
    }
    /// <summary>
    /// Same X selector as PointXSelector.
    /// </summary>
    [global::System.Serializable]
    internal class PointXSelectorC : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, float> {
      internal PointXSelectorC() {
      }
      public override float Invoke(global::System.Drawing.PointF a) {
        return a.X;
      }
    }
    /// <summary>
    /// Key selector returning the point's Y.
    /// </summary>
    [global::System.Serializable]
    internal class PointYSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, float> {
      internal PointYSelector() {
      }
      public override float Invoke(global::System.Drawing.PointF a) {
        return a.Y;
      }
    }
    /// <summary>
    /// Same Y selector as PointYSelector.
    /// </summary>
    [global::System.Serializable]
    internal class PointYSelectorB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, float> {
      internal PointYSelectorB() {
      }
      public override float Invoke(global::System.Drawing.PointF a) {
        return a.Y;
      }
    }
    /// <summary>
    /// Like PointMapper with a margin of space on each side: X gets space added, and Y works out to
    /// height - space - (Y - minY)*scaleY once the 2*space and +space terms combine.
    /// </summary>
    [global::System.Serializable]
    internal class PointScaler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Drawing.PointF, global::System.Drawing.PointF> {
      public int height;
      public int space;
      public float minX;
      public float minY;
      public float scaleX;
      public float scaleY;
      internal PointScaler(int height, int space, float minX, float minY, float scaleX, float scaleY) {
        this.height = height;
        this.space = space;
        this.minX = minX;
        this.minY = minY;
        this.scaleX = scaleX;
        this.scaleY = scaleY;
      }
      public override global::System.Drawing.PointF Invoke(global::System.Drawing.PointF a) {
        // With height 200, space 10 and scaleY 1, a Y equal to minY maps to 190 and an X equal to
        // minX maps to 10.
        return new global::System.Drawing.PointF((a.X - this.minX) * this.scaleX + (float) this.space, (float) this.height - (float) (2 * this.space) - (a.Y - this.minY) * this.scaleY + (float) this.space);
      }
    }
    /// <summary>
    /// True when fx rises over a forward step of Tolerance from col; a flat or falling step gives
    /// false, as does a NaN on either side.
    /// </summary>
    [global::System.Serializable]
    internal class CrossingTest : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<float, float>, float>, bool> {
      public float Tolerance;
      internal CrossingTest(float E) {
        this.Tolerance = E;
      }
      public override bool Invoke(global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<float, float>, float> tupledArg) {
        global::Microsoft.FSharp.Core.FSharpFunc<float, float> fx = tupledArg.Item1;
        float col = tupledArg.Item2;
        return fx.Invoke(col) < fx.Invoke(col + this.Tolerance);
      }
    }
    /// <summary>
    /// Bisection for a point where Function equals Level inside a bracket given as (low, high,
    /// f(low), f(high), increasing flag, steps so far); returns None when the end values do not
    /// enclose Level.
    /// </summary>
    [global::System.Serializable]
    internal class LinearBisectionSearch : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, float, float, float, bool, int>, global::Microsoft.FSharp.Core.FSharpOption<float>> {
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float> Function;
      public float Level;
      /// <summary>
      /// Step budget: once the step count reaches divN the current midpoint is returned as the
      /// answer.
      /// </summary>
      public int divN;
      internal LinearBisectionSearch(global::Microsoft.FSharp.Core.FSharpFunc<float, float> fx, float y, int divN) {
        this.Function = fx;
        this.Level = y;
        this.divN = divN;
      }
      public override global::Microsoft.FSharp.Core.FSharpOption<float> Invoke(global::System.Tuple<float, float, float, float, bool, int> tupledArg) {
        while (true) {
          float inl = tupledArg.Item1;
          float inu = tupledArg.Item2;
          float fx1 = tupledArg.Item3;
          float fxu = tupledArg.Item4;
          bool exp = tupledArg.Item5;
          int numOfwhiles = tupledArg.Item6;
          // Exact float equality at either end returns that end at once.
          var matchValue = this.Level == fx1;
          if (matchValue) {
            return global::Microsoft.FSharp.Core.FSharpOption<float>.Some(inl);
          } else {
            var matchValue1 = this.Level == fxu;
            if (matchValue1) {
              return global::Microsoft.FSharp.Core.FSharpOption<float>.Some(inu);
            } else {
              var matchValue2 = this.Level < global::System.Math.Min(fx1, fxu);
              bool idxJump;
              if (matchValue2) {
                idxJump = true;
              } else {
                idxJump = this.Level > global::System.Math.Max(fx1, fxu);
              }
              // None is FSharpOption's null. After narrowing, a bracket whose end values no longer
              // straddle Level also ends here, which can happen when Function is not monotone on
              // it.
              if (idxJump) {
                return null;
              } else {
                float inm = (inl + inu) / 2f;
                float fxm = this.Function.Invoke(inm);
                var matchValue3 = numOfwhiles >= this.divN;
                if (matchValue3) {
                  return global::Microsoft.FSharp.Core.FSharpOption<float>.Some(inm);
                } else {
                  var matchValue4 = fxm;
                  if (matchValue4 == this.Level) {
                    return global::Microsoft.FSharp.Core.FSharpOption<float>.Some(inm);
                  } else {
                    // exp tells whether Function increases; when the midpoint value lies past
                    // Level in that direction the crossing is in the low half, otherwise in the
                    // high half. For f(x) = x, Level 0.3 on [0,1] rising: 0.5 keeps [0,0.5], 0.25
                    // keeps [0.25,0.5], and so on.
                    if (fxm > this.Level == exp) {
                      tupledArg = new global::System.Tuple<float, float, float, float, bool, int>(inl, inm, fx1, fxm, exp, numOfwhiles + 1);
                      continue;
                    } else {
                      // Falls through to the end of the loop body, which reads the new tuple just
                      // as continue does.
                      tupledArg = new global::System.Tuple<float, float, float, float, bool, int>(inm, inu, fxm, fxu, exp, numOfwhiles + 1);
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Collects points in [low, high] where Function meets Level by halving the range, using the
    /// slope at the midpoint to pick which half gets a bisection search and which half is split
    /// further.
    /// </summary>
    [global::System.Serializable]
    internal class RootSetCollector : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, float, float, float, int>, global::Microsoft.FSharp.Collections.FSharpSet<float>> {
      public global::Microsoft.FSharp.Core.FSharpFunc<float, float> Function;
      public float Level;
      public int divN;
      /// <summary>
      /// Called with (Function, midpoint); its answer becomes the increasing flag handed to the
      /// bisection.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<float, float>, float>, bool> InOrDecrease;
      /// <summary>
      /// Bisection run on one half; each call starts its own step count at 0, apart from
      /// numOfwhiles.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, float, float, float, bool, int>, global::Microsoft.FSharp.Core.FSharpOption<float>> linearV;
      internal RootSetCollector(global::Microsoft.FSharp.Core.FSharpFunc<float, float> fx, float y, int divN, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<float, float>, float>, bool> InOrDecrease, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, float, float, float, bool, int>, global::Microsoft.FSharp.Core.FSharpOption<float>> linearV) {
        this.Function = fx;
        this.Level = y;
        this.divN = divN;
        this.InOrDecrease = InOrDecrease;
        this.linearV = linearV;
      }
      public override global::Microsoft.FSharp.Collections.FSharpSet<float> Invoke(global::System.Tuple<float, float, float, float, int> tupledArg) {
        while (true) {
          float inl = tupledArg.Item1;
          float inu = tupledArg.Item2;
          float fx1 = tupledArg.Item3;
          float fxu = tupledArg.Item4;
          int numOfwhiles = tupledArg.Item5;
          bool matchValue;
          // Stops with an empty set when both end values lie below Level or the halving budget
          // divN is spent; both ends above Level does not stop it.
          if (fx1 < this.Level) {
            matchValue = fxu < this.Level;
          } else {
            matchValue = false;
          }
          bool idxJump;
          if (matchValue) {
            idxJump = true;
          } else {
            idxJump = numOfwhiles >= this.divN;
          }
          if (idxJump) {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateSet(global::Microsoft.FSharp.Collections.FSharpList<float>.Empty);
          } else {
            float inm = (inl + inu) / 2f;
            float fxm = this.Function.Invoke(inm);
            // A rising midpoint sends the bisection to the upper half and keeps the lower half for
            // further splitting; a falling one does the reverse.
            bool exp = this.InOrDecrease.Invoke(new global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<float, float>, float>(this.Function, inm));
            if (exp) {
              var matchValue1 = this.linearV.Invoke(new global::System.Tuple<float, float, float, float, bool, int>(inm, inu, fxm, fxu, exp, 0));
              if (matchValue1 != null) {
                global::Microsoft.FSharp.Core.FSharpOption<float> linear = matchValue1;
                // A root found is added to the set from the other half, reached by one real
                // recursive call; the set drops repeats by float equality. At most one root is
                // added per halving, so at most divN in all.
                return global::Microsoft.FSharp.Collections.SetModule.Add(linear.Value, this.Invoke(new global::System.Tuple<float, float, float, float, int>(inl, inm, fx1, fxm, numOfwhiles + 1)));
              } else {
                // No root in that half: loop on the other half instead of recursing.
                tupledArg = new global::System.Tuple<float, float, float, float, int>(inl, inm, fx1, fxm, numOfwhiles + 1);
                continue;
              }
            } else {
              var matchValue2 = this.linearV.Invoke(new global::System.Tuple<float, float, float, float, bool, int>(inl, inm, fx1, fxm, exp, 0));
              if (matchValue2 != null) {
                global::Microsoft.FSharp.Core.FSharpOption<float> linear = matchValue2;
                // Falling case mirrors the rising one with the halves swapped: the lower half is
                // searched and the upper half is split further.
                return global::Microsoft.FSharp.Collections.SetModule.Add(linear.Value, this.Invoke(new global::System.Tuple<float, float, float, float, int>(inm, inu, fxm, fxu, numOfwhiles + 1)));
              } else {
                tupledArg = new global::System.Tuple<float, float, float, float, int>(inm, inu, fxm, fxu, numOfwhiles + 1);
              }
            }
          }
        }
      }
    }
  }
}
