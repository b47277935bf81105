/*
 * Builds lazy sequences and small function values used when collecting results. ZeroSeriesSequence
 * and SingleResultSequence are state machines that yield one placeholder value (0.0, or the
 * default singleRes) for each integer from 1 to maxC. A caller therefore gets maxC items, or none
 * when maxC is below 1. Two adders append to a list the caller owns only when the item is not
 * already in it, keeping first-seen order. The remaining classes pick a vertex coordinate, give
 * line-pair deltas, or compute an offset difference.
 */
namespace LayoutGeometry
{
  using CaltaLor;
  using Line = CaltaLor.line;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  internal static class SeriesHelpers
  {
    [Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ZeroSeriesSequence : GeneratedSequenceBase<double>
    {
      /// <summary>
      /// Number of items to yield; it is read only when the index enumerator is created on the
      /// first GenerateNext.
      /// </summary>
      public int maxC;
      public int Index;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<int> @enum;
      /// <summary>
      /// 0 means not started, 1 means the index enumerator has been created, 2 means an item was
      /// just yielded, and 3 means finished with the enumerator disposed.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int State;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public double current;

      public ZeroSeriesSequence(int maxC, int index, IEnumerator<int> @enum, int state, double current)
      {
        this.maxC = maxC;
        this.Index = index;
        this.@enum = @enum;
        this.State = state;
        this.current = current;
      }

      /// <summary>
      /// Returns 1 when current holds a new item and 0 when the sequence is over; next is never
      /// assigned. With maxC = 2, the first call creates the 1..2 enumerator and yields for index
      /// 1, and the second call yields for index 2. The third call finds MoveNext false, disposes
      /// the enumerator and moves to state 3.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<double> next)
      {
        if (this.State == 3)
        {
          this.current = 0.0;
          return 0;
        }
        // A State of 1 on entry skips straight to the finishing step below.
        if (this.State != 1)
        {
          if (this.State == 2)
          {
            // Index is cleared before advancing and is set again only if another element exists.
            this.Index = 0;
          }
          else
          {
            this.@enum = Operators.OperatorIntrinsics.RangeInt32(1, 1, this.maxC).GetEnumerator();
            this.State = 1;
          }
          if (this.@enum.MoveNext())
          {
            this.Index = this.@enum.Current;
            this.State = 2;
            this.current = 0.0;
            return 1;
          }
        }
        // Reached once the index enumerator is exhausted; any later call returns 0 at the top
        // without touching the enumerator.
        this.State = 3;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
        this.@enum = null;
        this.current = 0.0;
        return 0;
      }

      /// <summary>
      /// Moves to state 3, disposing the index enumerator if one was created. State is set to 3
      /// before Dispose, so the loop runs once even if Dispose throws. A caught exception is
      /// unwrapped if it is a RuntimeWrappedException and rethrown after the loop.
      /// </summary>
      public override void Close()
      {
        Exception failure = null;
        while (this.State != 3)
        {
          try
          {
            if (this.State != 0)
            {
              this.State = 3;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
            }
            this.State = 3;
            this.current = 0.0;
          }
          catch (Exception error)
          {
            RuntimeWrappedException wrapped = error as RuntimeWrappedException;
            object thrown = wrapped != null ? wrapped.WrappedException : error;
            failure = (Exception)thrown;
          }
        }
        if (failure != null)
        {
          throw failure;
        }
      }

      /// <summary>
      /// True only in states 1 and 2, when a live index enumerator needs Close to dispose it.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State)
          {
            case 0:
            case 3:
              return false;

            default:
              return true;
          }
        }
      }

      [DebuggerNonUserCode]
      public override double LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// Each enumeration gets a new instance reset to state 0 with the same maxC, so several
      /// enumerations run independently of each other.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<double> GetFreshEnumerator()
      {
        return new SeriesHelpers.ZeroSeriesSequence(this.maxC, 0, null, 0, 0.0);
      }
    }

    /// <summary>
    /// Same state machine as ZeroSeriesSequence, except that each yielded item is
    /// default(singleRes).
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SingleResultSequence : GeneratedSequenceBase<singleRes>
    {
      public int maxC;
      public int Index;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<int> @enum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int State;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public singleRes current;

      public SingleResultSequence(int maxC, int index, IEnumerator<int> @enum, int state, singleRes current)
      {
        this.maxC = maxC;
        this.Index = index;
        this.@enum = @enum;
        this.State = state;
        this.current = current;
      }

      public override int GenerateNext(ref IEnumerable<singleRes> next)
      {
        if (this.State == 3)
        {
          this.current = default(singleRes);
          return 0;
        }
        if (this.State != 1)
        {
          if (this.State == 2)
          {
            this.Index = 0;
          }
          else
          {
            this.@enum = Operators.OperatorIntrinsics.RangeInt32(1, 1, this.maxC).GetEnumerator();
            this.State = 1;
          }
          // With maxC = 3, this succeeds three times, so three default items are yielded before
          // the finishing step.
          if (this.@enum.MoveNext())
          {
            this.Index = this.@enum.Current;
            this.State = 2;
            this.current = default(singleRes);
            return 1;
          }
        }
        this.State = 3;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
        this.@enum = null;
        this.current = default(singleRes);
        return 0;
      }

      public override void Close()
      {
        Exception failure = null;
        while (this.State != 3)
        {
          try
          {
            if (this.State != 0)
            {
              this.State = 3;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
            }
            this.State = 3;
            this.current = default(singleRes);
          }
          catch (Exception error)
          {
            RuntimeWrappedException wrapped = error as RuntimeWrappedException;
            object thrown = wrapped != null ? wrapped.WrappedException : error;
            failure = (Exception)thrown;
          }
        }
        if (failure != null)
        {
          throw failure;
        }
      }

      public override bool CheckClose
      {
        get
        {
          switch (this.State)
          {
            case 0:
            case 3:
              return false;

            default:
              return true;
          }
        }
      }

      [DebuggerNonUserCode]
      public override singleRes LastGenerated
      {
        get
        {
          return this.current;
        }
      }

      /// <summary>
      /// A new instance in state 0 with no enumerator, so this enumeration starts again from index
      /// 1.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<singleRes> GetFreshEnumerator()
      {
        int maxC = this.maxC;
        int index = 0;
        int state = 0;
        singleRes current = default(singleRes);
        return new SeriesHelpers.SingleResultSequence(maxC, index, null, state, current);
      }
    }

    /// <summary>
    /// Adds each index to the shared res list at most once. Contains is a linear scan, so n calls
    /// cost O(n²). It returns null, the value F# uses for unit.
    /// </summary>
    [Serializable]
    internal class UniqueIndexAdder : FSharpFunc<int, Unit>
    {
      public List<int> res;

      internal UniqueIndexAdder(List<int> res)
      {
        this.res = res;
      }

      public override Unit Invoke(int idx)
      {
        if (!this.res.Contains(idx))
        {
          this.res.Add(idx);
          return null;
        }
        return null;
      }
    }

    [Serializable]
    internal class UniqueLineAdder : FSharpFunc<int, Unit>
    {
      public List<Line> lines;
      public List<Line> res;

      internal UniqueLineAdder(List<Line> lines, List<Line> res)
      {
        this.lines = lines;
        this.res = res;
      }

      /// <summary>
      /// idx must be a valid index into lines, or the indexer throws ArgumentOutOfRangeException.
      /// Duplicates are judged by the default equality of line.
      /// </summary>
      public override Unit Invoke(int idx)
      {
        Line item = this.lines[idx];
        if (!this.res.Contains(item))
        {
          this.res.Add(item);
          return null;
        }
        return null;
      }
    }

    /// <summary>
    /// isGetL_R set to true selects y, and false selects x; the choice is fixed at construction.
    /// </summary>
    [Serializable]
    internal class CoordinateSelector : FSharpFunc<vertex, double>
    {
      public bool isGetL_R;

      internal CoordinateSelector(bool isGetL_R)
      {
        this.isGetL_R = isGetL_R;
      }

      public override double Invoke(vertex v)
      {
        if (this.isGetL_R)
        {
          return v.y;
        }
        return v.x;
      }
    }

    /// <summary>
    /// Tuple forms of Line.getDeltaX and Line.getDeltaY below, each passing Item1 first and Item2
    /// second.
    /// </summary>
    [Serializable]
    internal class LinePairDeltaXFunc : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaXFunc()
      {
      }

      public override double Invoke(Tuple<Line, Line> tupledArg)
      {
        Line a = tupledArg.Item1;
        Line b = tupledArg.Item2;
        return Line.getDeltaX(a, b);
      }
    }

    [Serializable]
    internal class LinePairDeltaYFunc : FSharpFunc<Tuple<Line, Line>, double>
    {
      internal LinePairDeltaYFunc()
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
    /// Returns i - j + maxLen. For example, i = 3, j = 5 and maxLen = 10 give 8, so the result is
    /// at least 0 whenever j - i is at most maxLen.
    /// </summary>
    [Serializable]
    internal class DifferenceWithMaxLength : OptimizedClosures.FSharpFunc<double, double, double>
    {
      public double maxLen;

      internal DifferenceWithMaxLength(double maxLen)
      {
        this.maxLen = maxLen;
      }

      public override double Invoke(double i, double j)
      {
        return ((i - j) + this.maxLen);
      }
    }
  }
}
