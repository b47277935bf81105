/*
 * Holds a numeric interval as a Start/End pair of doubles, with value equality, ordering and
 * hashing built on the F# core comparison helpers. The constructor and FormatRange put the smaller
 * value in Start, and rangeAnalysis calls FormatRange before its containment tests of the form
 * Start ≤ x ≤ End. Ordering is by Start, then End.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace CaltaLor
{
				[Serializable]
    public struct range : IEquatable<range>, System.Collections.IStructuralEquatable, IComparable<range>, IComparable, System.Collections.IStructuralComparable
    {
        public double Start;
        public double End;
        /// <summary>
        /// Plain doubles return -1, 1 or 0 directly; the F# comparer is reached only when none of
        /// the three tests holds, that is when a side is NaN.
        /// </summary>
        private static int CompareValues(IComparer comp, double x, double y)
        {
            if (x < y) return -1;
            if (x > y) return 1;
            if (x == y) return 0;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
        }
        private static bool SameValue(double x, double y)
        {
            return x == y || double.IsNaN(x) && double.IsNaN(y);
        }
        /// <summary>
        /// End is checked only on a Start tie, e.g. (1,5) sorts before (2,3), and (1,3) sorts
        /// before (1,5).
        /// </summary>
        public int CompareTo(range obj)
        {
            int result = CompareValues(LanguagePrimitives.GenericComparer, this.Start, obj.Start);
            if (result != 0) return result;
            return CompareValues(LanguagePrimitives.GenericComparer, this.End, obj.End);
        }
        public int CompareTo(object obj)
        {
            return this.CompareTo((range)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            range z = (range)obj;
            int result = CompareValues(comp, this.Start, z.Start);
            if (result != 0) return result;
            return CompareValues(comp, this.End, z.End);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // End is folded in first and Start second, each step mixing the running value with
            // shifts and a fixed constant; the first step starts from zero.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.End) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.Start) + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Uses ==, so NaN fields are unequal here though Equals(range) treats them as equal; comp
        /// is not consulted.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is range))
            {
                return false;
            }
            else
            {
                range z = (range)obj;
                if (this.Start == z.Start)
                {
                    return this.End == z.End;
                }
                else
                {
                    return false;
                }
            }
        }

        public range(double v1, double v2)
        {
            // The smaller argument always becomes Start, e.g. range(7, 2) gives Start 2, End 7.
            this.Start = v1 <= v2 ? v1 : v2;
            this.End = v1 >= v2 ? v1 : v2;
        }
        public override string ToString()
        {
            return this.Start.ToString() + "," + this.End.ToString();
        }
        /// <summary>
        /// Start and End are public fields, so they can be set out of order; this swaps them
        /// without a temporary, e.g. Start 5, End 2 becomes Start 7, then End 5, then Start 2.
        /// Called on a copy, only the copy changes.
        /// </summary>
        public void FormatRange()
        {
            if (!(this.Start > this.End)) return;
            this.Start = this.Start + this.End;
            this.End = this.Start - this.End;
            this.Start = this.Start - this.End;
        }


        public bool Equals(range obj)
        {
            if (SameValue(Start, obj.Start) && SameValue(End, obj.End))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override bool Equals(object obj)
        {
            if (!(obj is range))
            {
                return false;
            }
            else
            {
                var r = (range)obj;
                return Equals(r);
            }
        }
    }
}
