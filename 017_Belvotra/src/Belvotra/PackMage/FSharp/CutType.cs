/*
 * A two-case union of trim kinds, each case one shared instance reached through ThreeCut or
 * FourCut. Equality, hash and ordering all go by the tag alone, so FourCut sorts after ThreeCut
 * and two instances with the same tag are equal.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Belvotra.PackMage.FSharp
{
    /// <summary>
    /// How a book block is trimmed: ThreeCut (tag 0) or FourCut (tag 1, a paired block).
    /// A union like LayoutType: ordering and hash follow the tag.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class CutType : IEquatable<CutType>, IComparable<CutType>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        internal readonly int _tag;

        internal static readonly CutType _unique_ThreeCut = new CutType(0);

        internal static readonly CutType _unique_FourCut = new CutType(1);

        internal CutType(int _tag)
        {
            this._tag = _tag;
        }

        public static CutType ThreeCut
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_ThreeCut; }
        }

        public static CutType FourCut
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get { return _unique_FourCut; }
        }

        public bool IsThreeCut { get { return Tag == 0; } }

        public bool IsFourCut { get { return Tag == 1; } }

        public int Tag { get { return _tag; } }

        public int CompareTo(CutType obj)
        {
            // Any instance compares greater than null; for the tags 0 and 1 the difference is -1,
            // 0 or 1.
            if (obj == null) return 1;
            return _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object that is not a CutType; null
            // passes through and gives 1.
            return CompareTo((CutType)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer argument is ignored here, as it is in the structural GetHashCode and
            // Equals.
            return CompareTo((CutType)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public sealed override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as CutType);
        }

        public bool Equals(CutType obj)
        {
            return obj != null && _tag == obj._tag;
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as CutType);
        }

        public override string ToString()
        {
            // Any tag other than 1 prints as ThreeCut.
            return Tag == 1 ? "FourCut" : "ThreeCut";
        }
    }
}
