/*
 * Holds a fixed-capacity buffer of doubles and singleRes entries sized at construction, together
 * with a running count, a width and height, a value derived from them by FsSettings.baseOccupy, an
 * x2/y2 pair and badValueIDX. Everything besides the constructor gives the struct F# style
 * structural behaviour. Ordering compares the fields one at a time in declaration order. Hashing
 * folds every field into one int. Equality checks every field, with the two arrays compared by
 * content through the F# generic comparers rather than by reference.
 */
namespace CaltaLor
{
	using Microsoft.FSharp.Core;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
	public struct collector : IEquatable<collector>, IComparable<collector>, IComparable, IStructuralEquatable, IStructuralComparable
	{
		/// <summary>
		/// Starts at 0 in the constructor and is the first key in the ordering.
		/// </summary>
		public int count;
		public int maxCount;
		public double baseOcc;
		/// <summary>
		/// Arrays are reference types, so copies of this struct share the same array objects, and a
		/// write through one copy shows in the others.
		/// </summary>
		public double[] floatArray;
		public singleRes[] resArray;
		/// <summary>
		/// Set to -1 by the constructor, which is outside every valid index of the two arrays.
		/// </summary>
		public int badValueIDX;
		public double x2;
		public double y2;
		public double w;
		public double h;
		public int CompareTo(collector obj)
		{
			return this.CompareFields(obj, LanguagePrimitives.GenericComparer);
		}
		public int CompareTo(object obj)
		{
			return this.CompareTo((collector)obj);
		}
		public int CompareTo(object obj, IComparer comp)
		{
			collector other = (collector)obj;
			return this.CompareFields(other, comp);
		}
		private int CompareFields(collector other, IComparer comp)
		{
			// The first field that differs decides the order, taken as count, maxCount, baseOcc,
			// floatArray, resArray, badValueIDX, x2, y2, w, h. For example, count 2 against count
			// 5 returns -1 without looking at any later field.
			int result = CompareInt(this.count, other.count);
			if (result != 0)
			{
				return result;
			}
			result = CompareInt(this.maxCount, other.maxCount);
			if (result != 0)
			{
				return result;
			}
			result = CompareDouble(comp, this.baseOcc, other.baseOcc);
			if (result != 0)
			{
				return result;
			}
			// Arrays go through the F# structural comparer, so their elements decide the order
			// rather than their references.
			result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, this.floatArray, other.floatArray);
			if (result != 0)
			{
				return result;
			}
			result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<singleRes[]>(comp, this.resArray, other.resArray);
			if (result != 0)
			{
				return result;
			}
			result = CompareInt(this.badValueIDX, other.badValueIDX);
			if (result != 0)
			{
				return result;
			}
			result = CompareDouble(comp, this.x2, other.x2);
			if (result != 0)
			{
				return result;
			}
			result = CompareDouble(comp, this.y2, other.y2);
			if (result != 0)
			{
				return result;
			}
			result = CompareDouble(comp, this.w, other.w);
			if (result != 0)
			{
				return result;
			}
			return CompareDouble(comp, this.h, other.h);
		}
		/// <summary>
		/// Returns exactly -1, 0 or 1 instead of subtracting, so a pair such as int.MinValue and 1
		/// cannot overflow into the wrong sign.
		/// </summary>
		private static int CompareInt(int left, int right)
		{
			if (left < right)
			{
				return -1;
			}
			return left > right ? 1 : 0;
		}
		private static int CompareDouble(IComparer comp, double left, double right)
		{
			// Ordinary values are settled by the three operators. Only when NaN is involved are
			// all three false, as with NaN against 1.0, and the comparer then decides where NaN
			// sorts.
			if (left < right)
			{
				return -1;
			}
			if (left > right)
			{
				return 1;
			}
			if (left == right)
			{
				return 0;
			}
			return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
		}
		public int GetHashCode(IEqualityComparer comp)
		{
			int num = 0;
			// Fields are folded in reverse declaration order, h first and count last. Each step
			// adds the same constant, the field's hash and a shifted mix of the running value.
			// With num at 0, the first step is just the constant plus the hash of h.
			num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.h) + ((num << 6) + (num >> 2));
			num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.w) + ((num << 6) + (num >> 2));
			num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.y2) + ((num << 6) + (num >> 2));
			num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.x2) + ((num << 6) + (num >> 2));
			// Int fields are added directly as their own hash.
			num = -1640531527 + (this.badValueIDX + ((num << 6) + (num >> 2)));
			num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<singleRes[]>(comp, this.resArray) + ((num << 6) + (num >> 2));
			num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this.floatArray) + ((num << 6) + (num >> 2));
			num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.baseOcc) + ((num << 6) + (num >> 2));
			num = -1640531527 + (this.maxCount + ((num << 6) + (num >> 2)));
			num = -1640531527 + (this.count + ((num << 6) + (num >> 2)));
			return num;
		}
		public override int GetHashCode()
		{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		public bool Equals(object obj, IEqualityComparer comp)
		{
			// A null or a value of another type returns false here, before the cast that would
			// otherwise throw.
			if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<collector>(obj))
			{
				return false;
			}
			collector other = (collector)obj;
			return this.count == other.count && this.maxCount == other.maxCount && this.baseOcc == other.baseOcc && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this.floatArray, other.floatArray) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<singleRes[]>(comp, this.resArray, other.resArray) && this.badValueIDX == other.badValueIDX && this.x2 == other.x2 && this.y2 == other.y2 && this.w == other.w && this.h == other.h;
		}
		/// <summary>
		/// Math.Max clamps a negative maxC to 0, giving empty arrays instead of the exception
		/// Enumerable.Repeat throws on a negative count. maxCount still keeps the raw maxC.
		/// </summary>
		public collector(int maxC, double w, double h)
		{
			this.count = 0;
			this.maxCount = maxC;
			this.baseOcc = FsSettings.baseOccupy(w, h);
			this.floatArray = Enumerable.Repeat(0.0, Math.Max(maxC, 0)).ToArray();
			// Every slot starts as default(singleRes).
			this.resArray = Enumerable.Repeat(default(singleRes), Math.Max(maxC, 0)).ToArray();
			this.badValueIDX = -1;
			this.x2 = 0.0;
			this.y2 = 0.0;
			this.w = w;
			this.h = h;
		}
		public bool Equals(collector obj)
		{
			// The ER equality treats NaN as equal to itself inside the arrays, matching
			// EqualsOrBothNaN for the scalar doubles.
			return this.count == obj.count
				&& this.maxCount == obj.maxCount
				&& EqualsOrBothNaN(this.baseOcc, obj.baseOcc)
				&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(this.floatArray, obj.floatArray)
				&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<singleRes[]>(this.resArray, obj.resArray)
				&& this.badValueIDX == obj.badValueIDX
				&& EqualsOrBothNaN(this.x2, obj.x2)
				&& EqualsOrBothNaN(this.y2, obj.y2)
				&& EqualsOrBothNaN(this.w, obj.w)
				&& EqualsOrBothNaN(this.h, obj.h);
		}
		private static bool EqualsOrBothNaN(double left, double right)
		{
			// Two NaNs give true, and one NaN gives false, because == with NaN is false. Otherwise
			// == decides, so 0.0 and -0.0 count as equal.
			if (double.IsNaN(left) && double.IsNaN(right))
			{
				return true;
			}
			return left == right;
		}
		public override bool Equals(object obj)
		{
			if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<collector>(obj))
			{
				return false;
			}
			// Same type test as the comparer overload, then the typed Equals does the field
			// checks.
			return this.Equals((collector)obj);
		}
	}
}
