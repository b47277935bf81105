/*
 * Predicates over range values that compare a candidate against bounds, treating ends as
 * inclusive, for use as filters. One tests overlap through the bounds' endpoints. One tests full
 * containment in fixed bounds. One tests containment against a mutable reference that is read at
 * each call.
 */
namespace LayoutGeometry
{
  using CaltaLor;
  using Microsoft.FSharp.Core;
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  internal static class RangeFilters
  {
    [Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RangeOverlapPredicate
    {
      public range Bounds;

      public RangeOverlapPredicate(range bounds)
      {
        this.Bounds = bounds;
      }

      internal bool Invoke(range obj)
      {
        // True when Bounds.Start lies within obj, or otherwise when Bounds.End does. With Bounds
        // [2,5], obj [4,8] is true through End, but obj [3,4] is false because neither bound lies
        // inside it.
        if ((this.Bounds.Start <= obj.End) && (this.Bounds.Start >= obj.Start))
        {
          return true;
        }
        if (this.Bounds.End <= obj.End)
        {
          return (this.Bounds.End >= obj.Start);
        }
        return false;
      }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RangeStartPredicate
    {
      public range Bounds;

      public RangeStartPredicate(range bounds)
      {
        this.Bounds = bounds;
      }

      internal bool Invoke(range obj)
      {
        // Both ends of obj must lie within Bounds; for example, [3,4] passes for [2,5] while [4,8]
        // fails.
        if ((obj.Start >= this.Bounds.Start) && (obj.Start <= this.Bounds.End))
        {
          if (obj.End >= this.Bounds.Start)
          {
            return (obj.End <= this.Bounds.End);
          }
          return false;
        }
        return false;
      }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RangeRefPredicate
    {
      public FSharpRef<range> RangeRef;

      public RangeRefPredicate(FSharpRef<range> rangeRef)
      {
        this.RangeRef = rangeRef;
      }

      internal bool Invoke(range obj)
      {
        double start = obj.Start;
        // The ref is read at every call, so a change made to it between calls applies to later
        // tests. Only obj.Start is checked against the lower bound, and only obj.End against the
        // upper bound.
        range startRange = Operators.op_Dereference<range>(this.RangeRef);
        if (start >= startRange.Start)
        {
          double end = obj.End;
          range endRange = Operators.op_Dereference<range>(this.RangeRef);
          return (end <= endRange.End);
        }
        return false;
      }
    }
  }
}
