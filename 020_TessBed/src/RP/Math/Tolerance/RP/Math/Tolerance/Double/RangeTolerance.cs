/*
 * Constructors and read-only properties for double-based tolerance types and for the comparers
 * that use them. Range keeps two ordered bounds. The two combined tolerances pair an absolute
 * tolerance with either a ULP tolerance or a relative tolerance. TolerantEqualityComparer and
 * TolerantComparer each hold the one ITolerance<double> they are given. Every property has a
 * private setter and is set only in its constructor, so an instance keeps its values after it is
 * built.
 */
using System;
using RP.Math.Tolerance.Double;

namespace RP.Math.Tolerance.RP.Math.Tolerance.Double
{
    /// <summary>
    /// Double点数范围容差类。
    /// </summary>
	public partial class Range : ITolerance<double>
	{
        /// <summary>
        /// 范围下边界。
        /// </summary>
		public double Min { get; private set; }
        /// <summary>
        /// 范围上边界。
        /// </summary>
		public double Max { get; private set; }
        /// <summary>
		/// 构造函数并自动确认上下边界。
		/// </summary>
		/// <param name="min">范围边界1。</param>
		/// <param name="max">范围边界2。</param>
		public Range(double min, double max)
		{
            // Sorting the two arguments lets callers give the bounds in either order: new Range(5,
            // 2) gives Min 2 and Max 5. If either argument is NaN, both bounds become NaN.
            this.Min = System.Math.Min(min, max);
            this.Max = System.Math.Max(min, max);
		}
	}

    /// <summary>
    /// Double点数ULP+绝对容差类。
    /// </summary>
	public partial class AbsoluteAndUlpsTolerance : ITolerance<double>
	{
        /// <summary>
        /// ULP容差值。
        /// </summary>
		public UlpsTolerance Ulps { get; private set; }
        /// <summary>
        /// 绝对容差值。
        /// </summary>
		public AbsoluteTolerance Absolute { get; private set; }
		/// <summary>
		/// Stores both components as given, with no checks on either.
		/// </summary>
		public AbsoluteAndUlpsTolerance(UlpsTolerance ulps, AbsoluteTolerance absolute)
		{
            this.Ulps = ulps;
            this.Absolute = absolute;
		}
	}

    /// <summary>
    /// Double点数绝对+相对容差类。
    /// </summary>
	public partial class AbsoluteAndRelativeTolerance : ITolerance<double>
	{
        /// <summary>
        /// 绝对容差值。
        /// </summary>
		public AbsoluteTolerance Absolute { get; private set; }
        /// <summary>
        /// 相对容差值。
        /// </summary>
		public RelativeTolerance Relative { get; private set; }

		public AbsoluteAndRelativeTolerance(AbsoluteTolerance absolute, RelativeTolerance relative)
		{
            this.Absolute = absolute;
            this.Relative = relative;
		}
	}

    /// <summary>
    /// 双点数容许误差类。
    /// </summary>
	public partial class TolerantEqualityComparer : System.Collections.Generic.IEqualityComparer<double>
	{
        /// <summary>
        /// Double点数容差类（定义了各种的判断方法）。
        /// </summary>
		public ITolerance<double> Tolerance { get; private set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="tolerance">指定的容许误差规则（相对，绝对等）。</param>
		public TolerantEqualityComparer(ITolerance<double> tolerance)
		{
			// The tolerance is fixed here and has no other setter, so using a different rule means
			// building a new comparer.
			this.Tolerance = tolerance;
		}
	}

	public partial class TolerantComparer : System.Collections.Generic.IComparer<double>
	{
		public ITolerance<double> Tolerance { get; private set; }

		public TolerantComparer(ITolerance<double> tolerance)
		{
			this.Tolerance = tolerance;
		}
	}
}
