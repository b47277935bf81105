/*
 * Defines two value types for plane geometry: vertex, a point made of two doubles, and line, a
 * segment between two vertices. Both implement equality, hashing and ordering field by field, and
 * line delegates each of these to vertex, so lines sort by Start and then by End. The move, zoom
 * and transform methods return new values, and line applies the same operation to both endpoints.
 * line also derives the equation a*x + b*y + c = 0 from its endpoints and combines it with
 * getRange to measure the gap between two segments over the extent they share along one axis.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using LayoutGeometry;
using Belvotra.PackMage.FsLib;

namespace CaltaLor {

  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public struct vertex : global::System.IEquatable<vertex>, global::System.Collections.IStructuralEquatable, global::System.IComparable<vertex>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// Orders two doubles with the plain operators. Only when none of &lt;, &gt; and == holds,
    /// which for doubles means at least one is NaN, is the decision passed to the given comparer.
    /// </summary>
    private static int CompareValues(IComparer comparer, double i, double j) {
      if (i < j) {
        return -1;
      }
      if (i > j) {
        return 1;
      }
      if (i == j) {
        return 0;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, i, j);
    }

    /// <summary>
    /// Compares x first and looks at y only on a tie, so (1, 5) sorts before (2, 0).
    /// </summary>
    public int CompareTo(vertex obj) {
      int c = CompareValues(LanguagePrimitives.GenericComparer, this.x, obj.x);
      if (c < 0) {
        return c;
      }
      if (c > 0) {
        return c;
      }
      return CompareValues(LanguagePrimitives.GenericComparer, this.y, obj.y);
    }

    public int CompareTo(object obj) {
      return this.CompareTo((vertex)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
      vertex other = (vertex)obj;
      int c = CompareValues(comp, this.x, other.x);
      if (c < 0) {
        return c;
      }
      if (c > 0) {
        return c;
      }
      return CompareValues(comp, this.y, other.y);
    }

    public int GetHashCode(IEqualityComparer comp) {
      int tmp = 0;
      // Mixes in y first and then x, and each step folds in the previous value shifted left by 6
      // and right by 2.
      tmp = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.y) + ((tmp << 6) + (tmp >> 2)));
      tmp = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.x) + ((tmp << 6) + (tmp >> 2)));
      return tmp;
    }

    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Uses ==, so a vertex with a NaN coordinate does not equal itself here, while Equals(vertex)
    /// treats two NaNs as equal. The comparer argument is not consulted.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is vertex) {
        vertex other = (vertex)obj;
        if (this.x == other.x) {
          return this.y == other.y;
        }
        return false;
      }
      return false;
    }

    public vertex(double _x, double _y) {
      this.x = _x;
      this.y = _y;
    }


    public vertex zoom(double z) {
      return new vertex(z * this.x, z * this.y);
    }


    public vertex move(double dx, double dy) {
      return new vertex(this.x + dx, this.y + dy);
    }


    /// <summary>
    /// For example (1, 2) becomes (-2, 1) under R90, (-1, 2) under X and (2, 1) under Y_R90; R0 and
    /// unknown values return the vertex unchanged.
    /// </summary>
    public vertex transform(TransformType trans) {
      switch (trans) {
      case TransformType.R90:
        return new vertex(-y, x);
      case TransformType.R180:
        return new vertex(-x, -y);
      case TransformType.R270:
        return new vertex(y, -x);
      case TransformType.X:
        return new vertex(-x, y);
      case TransformType.Y:
        return new vertex(x, -y);
      case TransformType.X_R90:
        return new vertex(-y, -x);
      case TransformType.Y_R90:
        return new vertex(y, x);
      default:
        return this;
      }
    }


    public override string ToString() {
      return "(" + this.x.ToString() + ", " + this.y.ToString() + ")";
    }

    public bool Equals(vertex obj) {
      // A NaN coordinate matches a NaN coordinate here, so a point with NaN still equals itself.
      bool xEqual = (double.IsNaN(this.x) && double.IsNaN(obj.x)) || this.x == obj.x;
      if (xEqual) {
        return (double.IsNaN(this.y) && double.IsNaN(obj.y)) || this.y == obj.y;
      }
      return false;
    }

    public override bool Equals(object obj) {
      if (obj is vertex) {
        vertex y = (vertex)obj;
        return Equals(y);
      }
      return false;
    }


    public double x;

    public double y;
  }

  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public struct line : global::System.IEquatable<line>, global::System.Collections.IStructuralEquatable, global::System.IComparable<line>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    public int CompareTo(line obj) {
      int c = this.Start.CompareTo((object)obj.Start, LanguagePrimitives.GenericComparer);
      if (c < 0) {
        return c;
      }
      if (c > 0) {
        return c;
      }
      return this.End.CompareTo((object)obj.End, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj) {
      return this.CompareTo((line)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
      line other = (line)obj;
      int c = this.Start.CompareTo((object)other.Start, comp);
      if (c < 0) {
        return c;
      }
      if (c > 0) {
        return c;
      }
      return this.End.CompareTo((object)other.End, comp);
    }

    public int GetHashCode(IEqualityComparer comp) {
      int tmp = 0;
      // Mixes in End before Start, using the same folding step as vertex.
      tmp = -1640531527 + (this.End.GetHashCode(comp) + ((tmp << 6) + (tmp >> 2)));
      tmp = -1640531527 + (this.Start.GetHashCode(comp) + ((tmp << 6) + (tmp >> 2)));
      return tmp;
    }

    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is line) {
        line other = (line)obj;
        if (this.Start.Equals((object)other.Start, comp)) {
          return this.End.Equals((object)other.End, comp);
        }
        return false;
      }
      return false;
    }

    public line(vertex _v1, vertex _v2) {
      this.Start = _v1;
      this.End = _v2;
    }


    public line(double x1, double y1, double x2, double y2) {
      this.Start = new vertex(x1, y1);
      this.End = new vertex(x2, y2);
    }


    public line move(double dx, double dy) {
      vertex _tmp_v1 = this.Start.move(dx, dy);
      vertex _tmp_v2 = this.End.move(dx, dy);

      return new line(_tmp_v1, _tmp_v2);
    }

    public line transform(TransformType trans) {
      vertex _tmp_v1 = this.Start.transform(trans);
      vertex _tmp_v2 = this.End.transform(trans);

      return new line(_tmp_v1, _tmp_v2);
    }

    public line zoom(double z) {
      vertex _tmp_v1 = this.Start.zoom(z);
      vertex _tmp_v2 = this.End.zoom(z);

      return new line(_tmp_v1, _tmp_v2);
    }

    /// <summary>
    /// This is Start minus End, not End minus Start; Coefficients and profile both read it in this
    /// direction.
    /// </summary>
    public Tuple<double, double> Delta {
      get {
        return new Tuple<double, double>(this.Start.x - this.End.x, this.Start.y - this.End.y);
      }
    }

    /// <summary>
    /// Uses double division, so a vertical segment yields an infinity and a single point yields NaN
    /// rather than an exception.
    /// </summary>
    public double Slope() {
      return (this.Start.y - this.End.y) / (this.Start.x - this.End.x);
    }


    /// <summary>
    /// With (dx, dy) = Delta this gives a = dy, b = -dx and c = dx*Start.y - dy*Start.x, so Start
    /// satisfies a*x + b*y + c = 0. For (0, 0) to (2, 2), Delta is (-2, -2) and the result is (-2,
    /// 2, 0), the line y = x.
    /// </summary>
    public Tuple<double, double, double> Coefficients {
      get {
        return new Tuple<double, double, double>(Operators.Snd<double, double>(this.Delta), -Operators.Fst<double, double>(this.Delta), Operators.Fst<double, double>(this.Delta) * this.Start.y - Operators.Snd<double, double>(this.Delta) * this.Start.x);
      }
    }

    /// <summary>
    /// Classifies the segment by which delta components are zero; both zero gives Dot, for a
    /// segment whose endpoints coincide.
    /// </summary>
    public global::CaltaLor.profile profile {
      get {
        Tuple<double, double> delta = this.Delta;
        double x = delta.Item1;
        double y = delta.Item2;
        if (x == 0.0 && y != 0.0) {
          return CaltaLor.profile.Vertical;
        }
        if (y == 0.0 && x != 0.0) {
          return CaltaLor.profile.Horizontal;
        }
        if (x != 0.0 && y != 0.0) {
          return CaltaLor.profile.Oblique;
        }
        return CaltaLor.profile.Dot;
      }
    }

    /// <summary>
    /// Returns x at the given y as a numerator -(c + b*y) and a denominator a, left undivided, so a
    /// horizontal segment (a = 0) causes no division here. For y = x, evalX(3) gives (-6, -2).
    /// </summary>
    public Tuple<double, double> evalX(double y) {
      Tuple<double, double, double> coefficients = this.Coefficients;
      double c = coefficients.Item3;
      double b = coefficients.Item2;
      double a = coefficients.Item1;
      return new Tuple<double, double>(-(c + b * y), a);
    }

    /// <summary>
    /// Returns y at the given x as -(c + a*x) over b; for y = x, evalY(3) gives (6, 2).
    /// </summary>
    public Tuple<double, double> evalY(double x) {
      Tuple<double, double, double> coefficients = this.Coefficients;
      double c = coefficients.Item3;
      double b = coefficients.Item2;
      double a = coefficients.Item1;
      return new Tuple<double, double>(-(c + a * x), b);
    }

    public override string ToString() {
      return "line:" + this.Start.x.ToString() + "," + this.Start.y.ToString() + "," + this.End.x.ToString() + "," + this.End.y.ToString() + ";";
    }

    /// <summary>
    /// Projects both segments onto one axis through the selector and intersects the two intervals,
    /// keeping the larger low and the smaller high. If l1 spans 0 to 4 and l2 spans 2 to 6, the
    /// result is (2, 4). An overlap no wider than FsSettings.digitV, or no overlap at all, returns
    /// (0, 0), which callers read as no overlap.
    /// </summary>
    public static Tuple<double, double> getRange(line l1, line l2, FSharpFunc<vertex, double> x_or_y) {
      double start1 = x_or_y.Invoke(l1.Start);
      double end1 = x_or_y.Invoke(l1.End);
      double low = start1 < end1 ? start1 : end1;
      double high = start1 < end1 ? end1 : start1;

      double start2 = x_or_y.Invoke(l2.Start);
      double end2 = x_or_y.Invoke(l2.End);
      double low2 = start2 < end2 ? start2 : end2;
      double high2 = start2 < end2 ? end2 : start2;

      low = low2 < low ? low : low2;
      high = high < high2 ? high : high2;

      if (Math.Abs(high - low) <= FsSettings.digitV) {
        return new Tuple<double, double>(0.0, 0.0);
      }
      if (low >= high) {
        return new Tuple<double, double>(0.0, 0.0);
      }
      return new Tuple<double, double>(low, high);
    }

    /// <summary>
    /// Returns -1 when either segment is horizontal or getRange with YSelector finds no shared
    /// range. Otherwise it evaluates both segments with evalX at each end of that range, passes
    /// each pair of fractions to FsMath.delta, and returns the smaller absolute result.
    /// </summary>
    public static double getDeltaX(line l1, line l2) {
      if (l1.profile == CaltaLor.profile.Horizontal || l2.profile == CaltaLor.profile.Horizontal) {
        return -1.0;
      }

      Tuple<double, double> range = line.getRange(l1, l2, new VertexSelectors.YSelector());
      if (range.Item1 == 0.0 && range.Item2 == 0.0) {
        return -1.0;
      }
      // xChoose and yChoose are the low and high ends of the shared range, both measured on the
      // same projected axis.
      double xChoose = range.Item1;
      double yChoose = range.Item2;

      double first = Math.Abs(FsMath.delta(l1.evalX(xChoose), l2.evalX(xChoose)));
      double second = Math.Abs(FsMath.delta(l1.evalX(yChoose), l2.evalX(yChoose)));
      return first < second ? first : second;
    }

    /// <summary>
    /// Mirrors getDeltaX: vertical segments are rejected, the range comes from XSelector, and evalY
    /// is used at both ends; -1 again means there is no result.
    /// </summary>
    public static double getDeltaY(line l1, line l2) {
      if (l1.profile == CaltaLor.profile.Vertical || l2.profile == CaltaLor.profile.Vertical) {
        return -1.0;
      }

      Tuple<double, double> range = line.getRange(l1, l2, new VertexSelectors.XSelector());
      if (range.Item1 == 0.0 && range.Item2 == 0.0) {
        return -1.0;
      }
      double xChoose = range.Item1;
      double yChoose = range.Item2;

      double first = Math.Abs(FsMath.delta(l1.evalY(xChoose), l2.evalY(xChoose)));
      double second = Math.Abs(FsMath.delta(l1.evalY(yChoose), l2.evalY(yChoose)));
      return first < second ? first : second;
    }

    /// <summary>
    /// Goes through vertex.Equals(vertex), so NaN coordinates match, and direction matters: a
    /// segment does not equal its reverse.
    /// </summary>
    public bool Equals(line obj) {
      bool flag = this.Start.Equals(obj.Start);
      if (flag) return this.End.Equals(obj.End);
      else return false;
    }

    public override bool Equals(object obj) {
      if (obj is line) {
        line line = (line)obj;
        return Equals(line);
      }
      return false;
    }

    public vertex Start;

    public vertex End;

    /// <summary>
    /// v1 and v2 are read-only aliases for Start and End.
    /// </summary>
    public vertex v1 {
      get { return this.Start; }
    }

    public vertex v2 {
      get { return this.End; }
    }

    /// <summary>
    /// The same segment running from its lower to its higher x.
    /// </summary>
    public line SortByX() {
      // When both x values are equal, the segment is returned unchanged, so a tie keeps its
      // direction.
      return this.End.x < this.Start.x ? new line(this.End, this.Start) : this;
    }

    /// <summary>
    /// The same segment running from its lower to its higher y.
    /// </summary>
    public line SortByY() {
      // When both y values are equal, the segment keeps its original direction.
      return this.End.y < this.Start.y ? new line(this.End, this.Start) : this;
    }
  }
}
