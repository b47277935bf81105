/*
 * Wraps small calculations as F# function values so they can be passed to higher-order functions.
 * Two classes return a vertex's x coordinate. The numbered LinePair classes take a tuple of two
 * lines and return Line.getDeltaY or Line.getDeltaX for that pair. No class holds state, so one
 * instance can serve any number of calls. The two vertex classes behave the same, as do all the
 * numbered Y classes and all the numbered X classes, so picking one over another does not change
 * any result.
 */
namespace LayoutGeometry
{
  using CaltaLor;
  using Line = CaltaLor.line;
  using Microsoft.FSharp.Core;
  using System;

  internal static class LineDeltaFunctions
  {
    /// <summary>
    /// Returns the x coordinate unchanged, exactly as VertexXExtractor below does.
    /// </summary>
    [Serializable]
    internal class VertexXProjection : FSharpFunc<vertex, double>
    {
      internal VertexXProjection()
      {
      }

      public override double Invoke(vertex x)
      {
        return x.x;
      }
    }

    [Serializable]
    internal class VertexXExtractor : FSharpFunc<vertex, double>
    {
      internal VertexXExtractor()
      {
      }

      public override double Invoke(vertex x)
      {
        return x.x;
      }
    }

    /// <summary>
    /// Adapts the two-argument Line.getDeltaY to take a single tuple argument, the shape needed
    /// when mapping over a sequence of line pairs.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaY1 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaY1()
      {
      }

      /// <summary>
      /// The tuple must not be null, because Item1 is read straight away.
      /// </summary>
      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        // Item1 is passed as the first argument and Item2 as the second, so the pair keeps the
        // order the caller built it in.
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaY(a, b);
      }
    }

    /// <summary>
    /// X counterpart of LinePairDeltaY1; it calls Line.getDeltaX with the pair in the same order.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaX1 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaX1()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaX(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaY1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaY2 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaY2()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaY(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaX1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaX2 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaX2()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaX(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaY1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaY3 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaY3()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaY(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaX1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaX3 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaX3()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaX(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaY1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaY4 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaY4()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaY(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaX1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaX4 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaX4()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaX(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaY1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaY5 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaY5()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaY(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaY1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaY6 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaY6()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaY(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaX1.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaX5 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaX5()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaX(a, b);
      }
    }

    /// <summary>
    /// Same body as LinePairDeltaY1, with Item1 passed first and Item2 second.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaY7 : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaY7()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaY(a, b);
      }
    }
  }
}
