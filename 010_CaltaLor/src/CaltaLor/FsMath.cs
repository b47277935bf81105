using System;

namespace CaltaLor
{
    /// <summary>
    /// The difference of two values each given as (numerator, denominator), as line.evalX and
    /// line.evalY return them. Belvotra.PackMage.FsLib.FsMath has delta for plain doubles only;
    /// this goes once it takes the (numerator, denominator) form.
    /// </summary>
    internal static class FsMath
    {
        internal static double delta(Tuple<double, double> a, Tuple<double, double> b)
        {
            return a.Item1 / a.Item2 - b.Item1 / b.Item2;
        }
    }
}
