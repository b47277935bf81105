/*
 * Stores one result as a TransformType plus start and end X/Y coordinates, with value equality,
 * ordering and hashing built on the F# core comparison helpers in the same way as range. Ordering
 * is by Transform's integer value, then StartX, StartY, EndX and EndY. occupy turns the
 * coordinates and a w by h size into a product scaled by the repeat counts in FsSettings, and
 * baseOccupy hands the same inputs straight to FsSettings.
 */
using System;
namespace CaltaLor
{
    using System.Collections;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;
    [Serializable]
    public struct singleRes : IEquatable<singleRes>, System.Collections.IStructuralEquatable, IComparable<singleRes>, IComparable, System.Collections.IStructuralComparable
    {

        public TransformType Transform;
        public double StartX;
        public double StartY;
        public double EndX;
        public double EndY;
        /// <summary>
        /// As in range, the F# comparer is reached only when a side is NaN.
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
        public int CompareTo(singleRes obj)
        {
            singleRes z = obj;
            return this.CompareTo(z, LanguagePrimitives.GenericComparer);
        }
        public int CompareTo(object obj)
        {
            return this.CompareTo((singleRes)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            singleRes z = (singleRes)obj;
            return this.CompareTo(z, comp);
        }
        /// <summary>
        /// Every public CompareTo ends here; Transform is compared as an int and never through
        /// comp, and the doubles are checked in field order, stopping at the first difference.
        /// </summary>
        private int CompareTo(singleRes z, IComparer comp)
        {
            int result = ((int)this.Transform).CompareTo((int)z.Transform);
            if (result != 0) return result;
            result = CompareValues(comp, this.StartX, z.StartX);
            if (result != 0) return result;
            result = CompareValues(comp, this.StartY, z.StartY);
            if (result != 0) return result;
            result = CompareValues(comp, this.EndX, z.EndX);
            if (result != 0) return result;
            return CompareValues(comp, this.EndY, z.EndY);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Folds in EndY, EndX, StartY, StartX and then Transform, the reverse of the
            // comparison order; the first step starts from zero.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.EndY) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.EndX) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.StartY) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.StartX) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((int)this.Transform + ((num << 6) + (num >> 2)));
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Tests fields with ==, so a NaN in any coordinate makes this false even where
        /// Equals(singleRes) returns true; comp is not used.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is singleRes))
            {
                return false;
            }
            else
            {
                singleRes z = (singleRes)obj;
                if (this.Transform == z.Transform)
                {
                    if (this.StartX == z.StartX)
                    {
                        if (this.StartY == z.StartY)
                        {
                            if (this.EndX == z.EndX)
                            {
                                return this.EndY == z.EndY;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Each axis adds the absolute end offset to the size, multiplies by the repeat count and
        /// subtracts the start offset once per extra repeat. With w=10, EndX=2, StartX=3,
        /// repeatW=2: (10+2)*2-1*3=21; with h=4, EndY=-1, StartY=0, repeatH=1: (4+1)*1-0=5; result
        /// 105. With both repeat counts at 1 it is (w+|EndX|)*(h+|EndY|).
        /// </summary>
        public double occupy(double w, double h)
        {
            return ((w + Math.Abs(EndX)) * FsSettings.repeatW - (FsSettings.repeatW - 1) * StartX) * ((h + Math.Abs(EndY)) * FsSettings.repeatH - (FsSettings.repeatH - 1) * StartY);
        }
        public static double baseOccupy(double w, double h)
        {
            return FsSettings.baseOccupy(w, h);
        }
        /// <summary>
        /// NaN matches NaN through SameValue here, so this differs from the IStructuralEquatable
        /// Equals for NaN coordinates.
        /// </summary>
        public bool Equals(singleRes obj)
        {
            if (Transform == obj.Transform && SameValue(StartX, obj.StartX) && SameValue(StartY, obj.StartY) && SameValue(EndX, obj.EndX) && SameValue(EndY, obj.EndY))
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
            if (!(obj is singleRes))
            {
                return false;
            }
            else
            {
                var r = (singleRes)obj;
                return Equals(r);
            }
        }
    }
}
