/*
 * Defines three small enumerations, each modelled as a class holding one integer tag: SpineType
 * with Long and Short, LayoutType with Hor, Ver and HorOrVer, and GrainType with RiftGrain, Normal
 * and T. Each case is exposed through a static property that returns a shared instance built once
 * in a static readonly field, and the Is… properties and Tag read that tag back. Equality, hashing
 * and ordering all reduce to the tag, so cases sort in declaration order and hash to their tag
 * number. LayoutType adds a Shift property that swaps its two fixed orientations, and LayoutType
 * and GrainType supply readable ToString names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;

namespace Belvotra.PackMage.FSharp
{
    /// <summary>
    /// Two-case union of spine kinds, Long with tag 0 and Short with tag 1. The CompilationMapping
    /// attributes on the class and on the case getters let FSharp.Core reflection, including the %A
    /// printer used for the debugger display, treat it as a union with named cases.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class SpineType : IEquatable<SpineType>, IComparable<SpineType>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Case tag, 0 for Long and 1 for Short. It is readonly, so an instance never changes case,
        /// and every comparison, equality test and hash below reads only this value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance returned by Long; the getter hands out this object rather than
        /// allocating, so repeated reads give the same reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SpineType _unique_Long = new SpineType(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SpineType _unique_Short = new SpineType(1);

        /// <summary>
        /// Internal, so code outside the assembly gets instances only through Long and Short. The
        /// tag range is not checked here.
        /// </summary>
        [DebuggerNonUserCode]
        internal SpineType(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SpineType Long
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_Long;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLong
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SpineType Short
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Short;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsShort
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Target of the DebuggerDisplay attribute: it formats the value with FSharp.Core's
        /// structured %A printer using the given flags, so the debugger shows the case rather than
        /// the bare class name.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SpineType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag, so Long sorts before Short. For example, Short.CompareTo(Long) gives 1 -
        /// 0 = 1 and Long.CompareTo(Short) gives -1. A null argument sorts first, which gives 1.
        /// </summary>
        public int CompareTo(SpineType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    // With the two defined tags the difference is -1 or 1, so the subtraction
                    // cannot overflow; callers should rely only on its sign.
                    return num - num2;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is some other type, whereas Equals(object)
        /// returns false in that case. A null obj passes the cast and compares as smaller.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((SpineType)obj);
        }

        /// <summary>
        /// Structural comparison ignores comp because the instance holds nothing but its tag, so
        /// the result matches CompareTo(SpineType).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SpineType spineType = (SpineType)obj;
            if (this != null)
            {
                if ((SpineType)obj != null)
                {
                    int num = _tag;
                    int num2 = spineType._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((SpineType)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, 0 for Long and 1 for Short, which keeps it consistent with
        /// Equals because both depend on the tag alone; comp is not consulted.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int result = 0;
                if (Tag == 0)
                {
                    result = 0;
                    return result;
                }
                result = 1;
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Sealed, like Equals(object), so a subclass cannot make hashing and equality disagree.
        /// </summary>
        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Tag equality for the IStructuralEquatable path. Any obj that is not a SpineType, null
        /// included, gives false because the as-cast yields null.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                SpineType spineType = obj as SpineType;
                if (spineType != null)
                {
                    SpineType spineType2 = spineType;
                    int num = _tag;
                    int num2 = spineType2._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null ? true : false;
        }

        [DebuggerNonUserCode]
        public bool Equals(SpineType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null ? true : false;
        }

        /// <summary>
        /// Goes through Equals(SpineType) after an as-cast, so comparing with a value of another
        /// type or with null returns false instead of throwing.
        /// </summary>
        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            SpineType spineType = obj as SpineType;
            if (spineType != null)
            {
                SpineType obj2 = spineType;
                return Equals(obj2);
            }
            return false;
        }
    }
    /// <summary>
    /// Three-case union of layout orientation: Hor with tag 0, Ver with tag 1 and HorOrVer with tag
    /// 2. It uses the same shared-instance, tag-based equality and ordering scheme as SpineType.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class LayoutType : IEquatable<LayoutType>, IComparable<LayoutType>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LayoutType _unique_Hor = new LayoutType(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LayoutType _unique_Ver = new LayoutType(1);

        /// <summary>
        /// Built once during type initialisation like the other two case fields; HorOrVer returns
        /// this object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LayoutType _unique_HorOrVer = new LayoutType(2);

        /// <summary>
        /// Named tag constants that callers can switch on instead of literal numbers. They must
        /// stay in step with the numbers passed to the constructor in the static fields above.
        /// </summary>
        public static class Tags
        {
            public const int Hor = 0;
            public const int Ver = 1;
            public const int HorOrVer = 2;
        }

        [DebuggerNonUserCode]
        internal LayoutType(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LayoutType Hor
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_Hor;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHor
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LayoutType Ver
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Ver;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsVer
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LayoutType HorOrVer
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_HorOrVer;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHorOrVer
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LayoutType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Declaration order is Hor &lt; Ver &lt; HorOrVer. For example, Hor.CompareTo(HorOrVer)
        /// returns 0 - 2 = -2, so only the sign carries meaning.
        /// </summary>
        public int CompareTo(LayoutType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Throws InvalidCastException for a non-LayoutType argument; null compares as smaller.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((LayoutType)obj);
        }

        /// <summary>
        /// Ignores comp and orders by tag exactly as CompareTo(LayoutType) does.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            LayoutType layoutType = (LayoutType)obj;
            if (this != null)
            {
                if ((LayoutType)obj != null)
                {
                    int num = _tag;
                    int num2 = layoutType._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((LayoutType)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the tag as the hash: Hor gives 0, Ver 1 and HorOrVer 2. Any tag other than 1 or
        /// 2 falls into the default branch and hashes to 0.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int result = 0;
                switch (Tag)
                {
                    default:
                        {
                            result = 0;
                            return result;
                        }
                    case 1:
                        {
                            result = 1;
                            return result;
                        }
                    case 2:
                        {
                            result = 2;
                            return result;
                        }
                }
            }
            return 0;
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality by tag; a null or foreign obj yields false through the as-cast.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                LayoutType layoutType = obj as LayoutType;
                if (layoutType != null)
                {
                    LayoutType layoutType2 = layoutType;
                    int num = _tag;
                    int num2 = layoutType2._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null ? true : false;
        }

        /// <summary>
        /// Plain case names, unlike __DebugDisplay, which goes through the %A formatter. A tag
        /// other than 1 or 2 prints as Hor through the default branch.
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                default:
                    return "Hor";
                case 1:
                    return "Ver";
                case 2:
                    return "HorOrVer";
            }
        }

        /// <summary>
        /// Swaps the two fixed orientations: Hor gives Ver and Ver gives Hor, while HorOrVer maps
        /// to itself. Any other tag maps to Ver. For the three defined cases, applying Shift twice
        /// returns the starting case, for example Hor → Ver → Hor.
        /// </summary>
        public LayoutType Shift
        {
            get
            {
                return Tag switch
                {
                    0 => Ver,
                    1 => Hor,
                    2 => HorOrVer,
                    _ => Ver,
                };
            }
        }

        /// <summary>
        /// Compares tags only; a null argument gives false.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(LayoutType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null ? true : false;
        }

        /// <summary>
        /// Delegates to Equals(LayoutType) after an as-cast, so null or a value of another type
        /// returns false.
        /// </summary>
        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            LayoutType layoutType = obj as LayoutType;
            if (layoutType != null)
            {
                LayoutType obj2 = layoutType;
                return Equals(obj2);
            }
            return false;
        }
    }
    /// <summary>
    /// Three-case union of grain kinds: RiftGrain with tag 0, Normal with tag 1 and T with tag 2.
    /// It is built like LayoutType but has no Tags class and no Shift property.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class GrainType : IEquatable<GrainType>, IComparable<GrainType>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each static case field is created once during type initialisation, and the getters below
        /// return these same objects.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GrainType _unique_RiftGrain = new GrainType(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GrainType _unique_Normal = new GrainType(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GrainType _unique_T = new GrainType(2);

        /// <summary>
        /// Internal constructor; the three static fields are the only instances created in this
        /// code.
        /// </summary>
        [DebuggerNonUserCode]
        internal GrainType(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static GrainType RiftGrain
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_RiftGrain;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRiftGrain
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static GrainType Normal
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Normal;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNormal
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static GrainType T
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_T;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GrainType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Sorts RiftGrain, Normal, T in that order. For example, Normal.CompareTo(T) is 1 - 2 =
        /// -1, and any instance compares greater than null.
        /// </summary>
        public int CompareTo(GrainType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Throws InvalidCastException for a non-GrainType argument instead of returning a sign.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((GrainType)obj);
        }

        /// <summary>
        /// The comparer argument is unused; the result is the tag order of CompareTo(GrainType).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            GrainType grainType = (GrainType)obj;
            if (this != null)
            {
                if ((GrainType)obj != null)
                {
                    int num = _tag;
                    int num2 = grainType._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((GrainType)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash equals the tag for the three cases, and any other tag falls into the default
        /// branch and hashes to 0, matching the tag-only Equals.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int result = 0;
                switch (Tag)
                {
                    default:
                        {
                            result = 0;
                            return result;
                        }
                    case 1:
                        {
                            result = 1;
                            return result;
                        }
                    case 2:
                        {
                            result = 2;
                            return result;
                        }
                }
            }
            return 0;
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Tag equality for the IStructuralEquatable path; a null or foreign obj gives false.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                GrainType grainType = obj as GrainType;
                if (grainType != null)
                {
                    GrainType grainType2 = grainType;
                    int num = _tag;
                    int num2 = grainType2._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null ? true : false;
        }

        /// <summary>
        /// Case names for display, so T prints as the single letter T. The default branch, reached
        /// for tag 0, gives RiftGrain.
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                default:
                    return "RiftGrain";
                case 1:
                    return "Normal";
                case 2:
                    return "T";
            }
        }

        /// <summary>
        /// Compares the two tags; a null argument returns false.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(GrainType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null ? true : false;
        }

        /// <summary>
        /// Uses an as-cast before delegating, so a null or foreign object returns false rather than
        /// throwing.
        /// </summary>
        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            GrainType grainType = obj as GrainType;
            if (grainType != null)
            {
                GrainType obj2 = grainType;
                return Equals(obj2);
            }
            return false;
        }
    }
}
