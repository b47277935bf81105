/*
 * Defines two delegate signatures and, in LayoutDelegates' static constructor, binds handler
 * instances to DelClass fields; that constructor runs once, before LayoutDelegates is first used.
 */
using System;
using System.Diagnostics;
using Belvotra.PackMage.FSharp;

namespace Belvotra.PackMage.FSharp {
  [Serializable]
  public delegate Boolean DelFitSize(Tuple<Tuple<Double,Double>,Tuple<Double,Double,Double,Double>> sizes);

  [Serializable]
  public delegate Int32 DelLayoutRectangle(Tuple<Int32,Int32,Int32,Int32> rectangle);
}

namespace Layout {
  static class LayoutDelegates {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static Int32 LayoutCount;

    /// <summary>
    /// Each delegate is assigned before gz is set, so gz reads 1 after the first binding and 2
    /// after both.
    /// </summary>
    static LayoutDelegates() {
      DelClass._IsFit = new DelFitSize(new FitSizeHandler().Invoke);
      DelClass.gz = 1;
      DelClass._LayoutRectangle = new DelLayoutRectangle(new LayoutRectangleHandler().Invoke);
      DelClass.gz = 2;
    }

    [Serializable]
    internal sealed class FitSizeHandler {
      public FitSizeHandler() { }
      internal Boolean Invoke(Tuple<Tuple<Double,Double>,Tuple<Double,Double,Double,Double>> a) {
        // Accepts any sizes, including null.
        return true;
      }
    }

    [Serializable]
    internal sealed class LayoutRectangleHandler {
      public LayoutRectangleHandler() { }
      internal Int32 Invoke(Tuple<Int32,Int32,Int32,Int32> a) {
        // Every rectangle maps to 0.
        return 0;
      }
    }
  }
}
