namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// The kinds the line comparison and the drawing-unit interfaces (ILine, IArc, ICurve, IArcX) name.
    /// </summary>
    public class BaseType
    {
        /// <summary>Which axis gaps CompareLine2Line computes.</summary>
        public enum CalculateType { All, X, Y }
        /// <summary>Which end of a segment's range a point on its limit is measured against.</summary>
        public enum DotType { Max, Min }
        public enum AlignType { Horizontal, Vertical, Oblique }
        public enum UnitType { Line, Arc, Curve, ArcX }
    }

    /// <summary>
    /// Gap helpers of CompareLine2Line; -1 stands for "no gap".
    /// </summary>
    public class CompareAnalyze
    {
        /// <summary>Distance between two coordinates on one axis, rounded to whole units.</summary>
        public int Point2Point(double a, double b)
        {
            return (int)System.Math.Round(System.Math.Abs(a - b));
        }

        /// <summary>Keeps in <paramref name="min"/> the smaller of two gaps, ignoring -1.</summary>
        public void CompareMinValue(ref int min, int value)
        {
            if (value >= 0 && (min < 0 || value < min)) min = value;
        }

        /// <summary>The smallest gap of the list; <paramref name="hasException"/> when none is given.</summary>
        public int GetMinOfValue(int[] values, out bool hasException)
        {
            int min = -1;
            foreach (int v in values)
                CompareMinValue(ref min, v);
            hasException = min < 0;
            return min;
        }
    }
}
