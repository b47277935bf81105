/*
 * Adds two angles and wraps the sum back by one period. AddAngles uses a fixed 360, and
 * AddAnglesModulo uses a period given at construction.
 */
namespace LayoutGeometry
{
  using Microsoft.FSharp.Core;
  using System;

  internal static class AngleOps
  {
    [Serializable]
    internal class AddAngles : OptimizedClosures.FSharpFunc<double, double, double>
    {
      internal AddAngles()
      {
      }

      public override double Invoke(double x, double y)
      {
        double num = x + y;
        double num2 = num;
        // Only one correction is made, so the result is in [0, 360] only when the sum is in [-360,
        // 720]. For example, 350 + 20 = 370 gives 10, while exactly 360 stays 360.
        if (num2 > 360.0)
        {
          return (num2 - 360.0);
        }
        if (num2 < 0.0)
        {
          return (num2 + 360.0);
        }
        return num2;
      }
    }

    [Serializable]
    internal class AddAnglesModulo : OptimizedClosures.FSharpFunc<double, double, double>
    {
      public double range;

      internal AddAnglesModulo(double range)
      {
        this.range = range;
      }

      public override double Invoke(double x, double y)
      {
        double num = x + y;
        double num2 = num;
        // Same single wrap, using the stored range; with range 100, 80 + 30 = 110 gives 10.
        if (num2 > this.range)
        {
          return (num2 - this.range);
        }
        if (num2 < 0.0)
        {
          return (num2 + this.range);
        }
        return num2;
      }
    }
  }
}
