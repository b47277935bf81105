/*
 * Tracks an orientation as a pair of signed integers and lets a sequence of TransformType steps be
 * applied to it, then read back as the single TransformType the sequence amounts to. It also maps
 * coordinates, angles and four-entry index lists through one TransformType. The instance methods
 * share OrientX and OrientY: Transform changes them one step at a time, and GetTransformType reads
 * them once all steps have run. The static list overload runs that sequence on a fresh instance,
 * and the other static methods depend only on their arguments.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using LayoutGeometry;

namespace CaltaLor {

  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public partial class EprTransform {
    /// <summary>
    /// OrientX and OrientY form the orientation pair; the constructor starts them at (2, 1), which
    /// GetTransformType reports as R0.
    /// </summary>
    internal int OrientX;

    internal int OrientY;

    public EprTransform() {
      OrientX = 2;
      OrientY = 1;
    }

    /// <summary>
    /// Looks the pair up in a fixed table of seven pairs; for example (-1, 2) gives R90 and (-2,
    /// -1) gives R180. Any pair not in the table, including the starting (2, 1), falls through to
    /// R0.
    /// </summary>
    internal TransformType GetTransformType() {
      Tuple<int, int> orientation = new Tuple<int, int>(OrientX, OrientY);
      switch (orientation.Item1) {
      case -2:
        if (orientation.Item2 == -1) {
          return TransformType.R180;
        }
        if (orientation.Item2 == 1) {
          return TransformType.X;
        }
        break;

      case -1:
        if (orientation.Item2 == -2) {
          return TransformType.X_R90;
        }
        if (orientation.Item2 == 2) {
          return TransformType.R90;
        }
        break;

      case 1:
        if (orientation.Item2 == -2) {
          return TransformType.R270;
        }
        if (orientation.Item2 == 2) {
          return TransformType.Y_R90;
        }
        break;

      case 2:
        if (orientation.Item2 == -1) {
          return TransformType.Y;
        }
        break;
      }
      return TransformType.R0;
    }

    /// <summary>
    /// Changes the pair in place by negating one or both components and, for R90, R270, X_R90 and
    /// Y_R90, calling Swap after the negation. R0 and any other value leave the pair unchanged.
    /// </summary>
    internal void Transform(TransformType x) {
      switch (x) {
      case TransformType.R90:
        OrientY = -OrientY;
        Swap();
        return;

      case TransformType.R180:
        OrientX = -OrientX;
        OrientY = -OrientY;
        return;

      case TransformType.R270:
        OrientX = -OrientX;
        Swap();
        return;

      case TransformType.X:
        OrientX = -OrientX;
        return;

      case TransformType.Y:
        OrientY = -OrientY;
        return;

      case TransformType.X_R90:
        OrientX = -OrientX;
        OrientY = -OrientY;
        Swap();
        return;

      case TransformType.Y_R90:
        Swap();
        return;

      default:
        return;
      }
    }

    /// <summary>
    /// Applies the steps in list order to a new instance, so each call starts from (2, 1) and an
    /// empty list yields R0. The finally block disposes the enumerator even if Transform throws.
    /// </summary>
    public static TransformType GetTransformType(global::System.Collections.Generic.List<TransformType> list) {
      EprTransform t = new EprTransform();
      {
        var enumerator = list.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            TransformType x = enumerator.Current;
            t.Transform(x);
          }
        }
        finally {
          enumerator.Dispose();
        }
      }
      return t.GetTransformType();
    }

    /// <summary>
    /// Maps the point (a, b) by one transform; for example (1, 2) becomes (2, -1) under R90, (-1,
    /// 2) under X and (2, 1) under X_R90. R0 and unknown values return the point unchanged.
    /// </summary>
    public static Tuple<double, double> GetTransformValue(double a, double b, TransformType transform) {
      switch (transform) {
      case TransformType.R90:
        return new Tuple<double, double>(b, -a);
      case TransformType.R180:
        return new Tuple<double, double>(-a, -b);
      case TransformType.R270:
        return new Tuple<double, double>(-b, a);
      case TransformType.X:
        return new Tuple<double, double>(-a, b);
      case TransformType.Y:
        return new Tuple<double, double>(a, -b);
      case TransformType.X_R90:
        return new Tuple<double, double>(b, a);
      case TransformType.Y_R90:
        return new Tuple<double, double>(-b, -a);
      default:
        return new Tuple<double, double>(a, b);
      }
    }

    /// <summary>
    /// Rotations pass the angle and an offset of 90, 180 or 270 to AngleOps.AddAngles. Reflections
    /// pass a base angle and the negated angle, so X with angle 30 passes (180, -30). R0 and
    /// unknown values return the angle without calling AddAngles.
    /// </summary>
    public static double GetTransformAngle(double angle, TransformType transform) {
      FSharpFunc<double, FSharpFunc<double, double>> normalize = new AngleOps.AddAngles();
      switch (transform) {
      case TransformType.R90:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, angle, 90.0);
      case TransformType.R180:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, angle, 180.0);
      case TransformType.R270:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, angle, 270.0);
      case TransformType.X:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, 180.0, -angle);
      case TransformType.Y:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, 0.0, -angle);
      case TransformType.X_R90:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, 270.0, -angle);
      case TransformType.Y_R90:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, 90.0, -angle);
      default:
        return angle;
      }
    }

    /// <summary>
    /// Works like the other overload but combines values through AddAnglesModulo(range), with every
    /// base and offset scaled to range. A range of 360 reproduces the 90, 180 and 270 of the other
    /// overload, and X then passes (180, -angle).
    /// </summary>
    public static double GetTransformAngle(double angle, double range, TransformType transform) {
      FSharpFunc<double, FSharpFunc<double, double>> normalize = new AngleOps.AddAnglesModulo(range);
      switch (transform) {
      case TransformType.R90:
        // Rotations offset the angle by one quarter, one half or three quarters of range.
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, angle, range / 4.0);
      case TransformType.R180:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, angle, range / 2.0);
      case TransformType.R270:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, angle, (range * 3.0) / 4.0);
      case TransformType.X:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, range / 2.0, -angle);
      case TransformType.Y:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, 0.0, -angle);
      case TransformType.X_R90:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, (range * 3.0) / 4.0, -angle);
      case TransformType.Y_R90:
        return FSharpFunc<double, double>.InvokeFast<double>(normalize, range / 4.0, -angle);
      default:
        return angle;
      }
    }

    public static FSharpList<int> GetTransformSetionIndex(TransformType transform) {
      int a;
      int b;
      int c;
      int d;
      // The letters are bound out of order, b = 0, a = 1, d = 2, c = 3, so the default list [b, a,
      // d, c] is [0, 1, 2, 3].
      Tuple<int, int, int, int> tuple = new Tuple<int, int, int, int>(0, 1, 2, 3);
      {
        b = tuple.Item1;
        a = tuple.Item2;
        d = tuple.Item3;
        c = tuple.Item4;
      }
      // Through that binding R90 gives [2, 3, 1, 0], R180 [1, 0, 3, 2], R270 [3, 2, 0, 1], X [1,
      // 0, 2, 3], Y [0, 1, 3, 2], X_R90 [2, 3, 0, 1] and Y_R90 [3, 2, 1, 0].
      switch (transform) {
      case TransformType.R90:
        return FSharpList<int>.Cons(d, FSharpList<int>.Cons(c, FSharpList<int>.Cons(a, FSharpList<int>.Cons(b, FSharpList<int>.Empty))));
      case TransformType.R180:
        return FSharpList<int>.Cons(a, FSharpList<int>.Cons(b, FSharpList<int>.Cons(c, FSharpList<int>.Cons(d, FSharpList<int>.Empty))));
      case TransformType.R270:
        return FSharpList<int>.Cons(c, FSharpList<int>.Cons(d, FSharpList<int>.Cons(b, FSharpList<int>.Cons(a, FSharpList<int>.Empty))));
      case TransformType.X:
        return FSharpList<int>.Cons(a, FSharpList<int>.Cons(b, FSharpList<int>.Cons(d, FSharpList<int>.Cons(c, FSharpList<int>.Empty))));
      case TransformType.Y:
        return FSharpList<int>.Cons(b, FSharpList<int>.Cons(a, FSharpList<int>.Cons(c, FSharpList<int>.Cons(d, FSharpList<int>.Empty))));
      case TransformType.X_R90:
        return FSharpList<int>.Cons(d, FSharpList<int>.Cons(c, FSharpList<int>.Cons(b, FSharpList<int>.Cons(a, FSharpList<int>.Empty))));
      case TransformType.Y_R90:
        return FSharpList<int>.Cons(c, FSharpList<int>.Cons(d, FSharpList<int>.Cons(a, FSharpList<int>.Cons(b, FSharpList<int>.Empty))));
      default:
        return FSharpList<int>.Cons(b, FSharpList<int>.Cons(a, FSharpList<int>.Cons(d, FSharpList<int>.Cons(c, FSharpList<int>.Empty))));
      }
    }
  }
}
