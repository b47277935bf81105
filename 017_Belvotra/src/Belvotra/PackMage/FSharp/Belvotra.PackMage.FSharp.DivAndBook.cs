/*
 * Value types that hold a Book's trim size, bleed, page count, cut type and pairing flag, plus
 * DivDetails, DivP and DivRes records that nest lists of DivDetail entries. DivDetails, DivP and
 * Book get field-by-field equality, ordering and hashing, comparing fields lexicographically in
 * declaration order. DivRes instead equates, hashes and orders itself by OrgKai alone.
 * DivDetails.Merge collapses entries that share a Divisor into one entry each. Book derives
 * bleed-inclusive sizes, a spine orientation, validity checks and a doubled, paired variant from
 * its own fields.
 */
namespace Belvotra.PackMage.FSharp
{

    /// <summary>
    /// Wraps one F# list of DivDetail so the whole list can be compared, hashed and merged as a
    /// single value; equality and ordering delegate entirely to the list's structural comparison.
    /// </summary>
    [System.SerializableAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags.ObjectType))]
    [Microsoft.FSharp.Core.StructAttribute]
    public struct DivDetails : System.IEquatable<Belvotra.PackMage.FSharp.DivDetails>, System.Collections.IStructuralEquatable, System.IComparable<Belvotra.PackMage.FSharp.DivDetails>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backing list for Details; a default-constructed struct leaves this null, so members that
        /// dereference it need a value built through the constructor.
        /// </summary>
        internal Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail> details;
        /// <summary>
        /// Orders two wrappers by F# structural list comparison: element by element using
        /// GenericComparer, and a shorter list that is a prefix of a longer one sorts first.
        /// </summary>
        public int CompareTo(Belvotra.PackMage.FSharp.DivDetails obj)
        {
            ref Belvotra.PackMage.FSharp.DivDetails obj_1 = ref obj;

            return this.details.CompareTo((object)obj_1.details, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
        }
        /// <summary>
        /// Unboxes the argument and reuses the typed overload; an argument of another type makes
        /// the unboxing cast throw instead of returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ((System.IComparable<Belvotra.PackMage.FSharp.DivDetails>)this).CompareTo(((Belvotra.PackMage.FSharp.DivDetails)obj));
        }
        /// <summary>
        /// Same ordering as the typed overload, but the list comparison runs with the caller's
        /// comparer, so nested DivDetail values are compared with it too.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            Belvotra.PackMage.FSharp.DivDetails other = (Belvotra.PackMage.FSharp.DivDetails)obj;
            ref Belvotra.PackMage.FSharp.DivDetails obj_1 = ref other;

            return this.details.CompareTo((object)obj_1.details, comp);
        }
        /// <summary>
        /// Hash has a single round: with res starting at 0 the shift terms are zero, so the result
        /// is the list hash plus the constant, wrapping on overflow.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int res = 0;

            // The shifts of the running value follow the same combining shape as the multi-field
            // structs in this namespace, so a one-field result stays consistent with them.
            res = (-1640531527 + (this.details.GetHashCode(comp) + ((res << 6) + (res >> 2))));

            return res;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns false for anything that is not a DivDetails instead of throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Belvotra.PackMage.FSharp.DivDetails>(obj))
            {
                Belvotra.PackMage.FSharp.DivDetails other = (Belvotra.PackMage.FSharp.DivDetails)obj;

                return this.details.Equals((object)other.details, comp);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Stores the list as given; nothing is sorted, copied or merged here, which is left to
        /// Merge.
        /// </summary>
        public DivDetails(Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail> details)
        {
            this.details = details;
        }
        public Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail> Details
        {
            get
            {
                return this.details;
            }
        }
        /// <summary>
        /// Requires a non-empty Details list, because indexing element 0 of an empty F# list
        /// throws. Entries are sorted by DivDetailPKey, then each run of adjacent entries with
        /// equal Divisor is collapsed into its first entry, with AddN(1) applied once per further
        /// entry in the run. The collapsed entries are finally sorted by DivDetailNegPKey. The
        /// receiver is left untouched and a new wrapper is returned.
        /// </summary>
        public Belvotra.PackMage.FSharp.DivDetails Merge()
        {
            // Runs of equal Divisor are only detected between neighbours, so this sort decides
            // which entries end up side by side.
            Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail> keySorted = Microsoft.FSharp.Collections.ListModule.SortBy<Belvotra.PackMage.FSharp.DivDetail, int>(new global::Layout.DivDetailSorting.DivDetailPKey(), this.Details);

            Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail> res = Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail>.Empty;

            // The accumulator starts at the first sorted entry; with a single entry the loop body
            // never runs and that entry alone is returned.
            Belvotra.PackMage.FSharp.DivDetail da = keySorted[0];

            // Visits indexes 1 through Length-1, so every entry after the first is either folded
            // into the accumulator or starts a new run.
            for (int i = 1; i <= (keySorted.Length - 1); i++)
            {
                // Example: sorted divisors 2, 2, 4. At i=1 the divisor matches, so the first entry
                // gets AddN(1). At i=2 the divisor differs, so that entry is emitted and the 4
                // starts a new run. After the loop the 4 is emitted, giving two entries.
                if (da.Divisor == keySorted[i].Divisor)
                {
                    da = da.AddN(1);
                }
                else
                {
                    // Appends a one-element list so emitted entries keep their sorted order; the
                    // run's accumulated value is stored before the next run replaces it.
                    res = Microsoft.FSharp.Collections.ListModule.Append<Belvotra.PackMage.FSharp.DivDetail>(res, Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail>.Cons(da, Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail>.Empty));
                    da = keySorted[i];
                }
            }

            // The last run is never emitted inside the loop, because only a change of Divisor
            // triggers emission, so it is appended here.
            res = Microsoft.FSharp.Collections.ListModule.Append<Belvotra.PackMage.FSharp.DivDetail>(res, Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail>.Cons(da, Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail>.Empty));

            // Re-sorts the merged entries by DivDetailNegPKey, which can order them differently
            // from the grouping sort above.
            res = Microsoft.FSharp.Collections.ListModule.SortBy<Belvotra.PackMage.FSharp.DivDetail, int>(new global::Layout.DivDetailSorting.DivDetailNegPKey(), res);

            return new DivDetails(res);
        }
        /// <summary>
        /// Uses F# equality-relation semantics on the list, so NaN values nested inside elements
        /// compare equal to themselves here, unlike the comparer-based overload.
        /// </summary>
        public bool Equals(Belvotra.PackMage.FSharp.DivDetails obj)
        {
            ref Belvotra.PackMage.FSharp.DivDetails obj_1 = ref obj;

            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetail>>(this.details, obj_1.details);
        }
        public override bool Equals(object obj)
        {
            if (Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Belvotra.PackMage.FSharp.DivDetails>(obj))
            {
                Belvotra.PackMage.FSharp.DivDetails obj_1 = (Belvotra.PackMage.FSharp.DivDetails)obj;

                return this.Equals(obj_1);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Pairs one DivDetail with two integers and a list of DivDetails. Comparison is lexicographic
    /// over zhengBoard, addP, leftP and then divDetails; equality needs all four to match.
    /// </summary>
    [System.SerializableAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags.ObjectType))]
    [Microsoft.FSharp.Core.StructAttribute]
    public struct DivP : System.IEquatable<Belvotra.PackMage.FSharp.DivP>, System.Collections.IStructuralEquatable, System.IComparable<Belvotra.PackMage.FSharp.DivP>, System.IComparable, System.Collections.IStructuralComparable
    {
        internal Belvotra.PackMage.FSharp.DivDetail zhengBoard;
        internal int addP;
        internal int leftP;
        internal Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetails> divDetails;
        /// <summary>
        /// Each stage returns as soon as a field differs, so later fields only break ties. For
        /// example, two values with equal zhengBoard and addP 1 versus 2 order by addP alone.
        /// </summary>
        public int CompareTo(Belvotra.PackMage.FSharp.DivP obj)
        {
            ref Belvotra.PackMage.FSharp.DivP obj_1 = ref obj;

            int c = this.zhengBoard.CompareTo((object)obj_1.zhengBoard, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.addP, obj_1.addP);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.leftP, obj_1.leftP);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            // Reached only when zhengBoard, addP and leftP all tie; the list comparison then goes
            // element by element through each nested DivDetails.
            return this.divDetails.CompareTo((object)obj_1.divDetails, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
        }
        public int CompareTo(object obj)
        {
            return ((System.IComparable<Belvotra.PackMage.FSharp.DivP>)this).CompareTo(((Belvotra.PackMage.FSharp.DivP)obj));
        }
        /// <summary>
        /// Mirrors the typed CompareTo, but threads the supplied comparer through every field,
        /// including the nested DivDetail and list comparisons.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            Belvotra.PackMage.FSharp.DivP other = (Belvotra.PackMage.FSharp.DivP)obj;
            ref Belvotra.PackMage.FSharp.DivP obj_1 = ref other;

            int c = this.zhengBoard.CompareTo((object)obj_1.zhengBoard, comp);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(comp, this.addP, obj_1.addP);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(comp, this.leftP, obj_1.leftP);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            return this.divDetails.CompareTo((object)obj_1.divDetails, comp);
        }
        /// <summary>
        /// Folds the fields into the hash in reverse declaration order: divDetails, leftP, addP and
        /// then zhengBoard. Each round shifts the running value and adds the constant, so the same
        /// field values in different positions yield different hashes.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int res = 0;

            res = (-1640531527 + (this.divDetails.GetHashCode(comp) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, this.leftP) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, this.addP) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (this.zhengBoard.GetHashCode(comp) + ((res << 6) + (res >> 2))));

            return res;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Short-circuits in field order, so the list comparison runs only after zhengBoard, addP
        /// and leftP all match; a value of another type gives false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Belvotra.PackMage.FSharp.DivP>(obj))
            {
                Belvotra.PackMage.FSharp.DivP other = (Belvotra.PackMage.FSharp.DivP)obj;

                return this.zhengBoard.Equals((object)other.zhengBoard, comp) ? (this.addP == other.addP ? (this.leftP == other.leftP ? this.divDetails.Equals((object)other.divDetails, comp) : false) : false) : false;
            }
            else
            {
                return false;
            }
        }
        public DivP(Belvotra.PackMage.FSharp.DivDetail zhengBoard, int addP, int leftP, Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetails> divDetails)
        {
            this.zhengBoard = zhengBoard;
            this.addP = addP;
            this.leftP = leftP;
            this.divDetails = divDetails;
        }
        public Belvotra.PackMage.FSharp.DivDetail ZhengBoard
        {
            get
            {
                return this.zhengBoard;
            }
        }
        public int AddP
        {
            get
            {
                return this.addP;
            }
        }
        public int LeftP
        {
            get
            {
                return this.leftP;
            }
        }
        public Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetails> DivDetails
        {
            get
            {
                return this.divDetails;
            }
        }
        /// <summary>
        /// Typed path that skips the type test and uses equality-relation semantics for the nested
        /// list.
        /// </summary>
        public bool Equals(Belvotra.PackMage.FSharp.DivP obj)
        {
            ref Belvotra.PackMage.FSharp.DivP obj_1 = ref obj;

            return this.zhengBoard.Equals(obj_1.zhengBoard) ? (this.addP == obj_1.addP ? (this.leftP == obj_1.leftP ? Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivDetails>>(this.divDetails, obj_1.divDetails) : false) : false) : false;
        }
        public override bool Equals(object obj)
        {
            if (Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Belvotra.PackMage.FSharp.DivP>(obj))
            {
                Belvotra.PackMage.FSharp.DivP obj_1 = (Belvotra.PackMage.FSharp.DivP)obj;

                return this.Equals(obj_1);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Carries an integer OrgKai alongside a list of LayDetail and a list of DivP. Equality,
    /// hashing and ordering look only at OrgKai, so two results with different lists but the same
    /// OrgKai count as equal and sort together.
    /// </summary>
    [System.SerializableAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags.ObjectType))]
    [Microsoft.FSharp.Core.CustomEqualityAttribute()]
    [Microsoft.FSharp.Core.CustomComparisonAttribute()]
    [Microsoft.FSharp.Core.StructAttribute]
    public struct DivRes : System.IComparable
    {
        internal int orgKai;
        internal Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.LayDetail> paper;
        /// <summary>
        /// Divides and Papers are exposed as-is and are not part of equality, hashing or ordering.
        /// </summary>
        internal Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivP> divides;
        public DivRes(int orgKai, Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.LayDetail> paper, Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivP> divides)
        {
            this.orgKai = orgKai;
            this.paper = paper;
            this.divides = divides;
        }
        public int OrgKai
        {
            get
            {
                return this.orgKai;
            }
        }
        public Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.LayDetail> Papers
        {
            get
            {
                return this.paper;
            }
        }
        public Microsoft.FSharp.Collections.FSharpList<Belvotra.PackMage.FSharp.DivP> Divides
        {
            get
            {
                return this.divides;
            }
        }
        /// <summary>
        /// Compares only OrgKai and unboxes the argument directly, without a type test, before
        /// reading its OrgKai.
        /// </summary>
        public override bool Equals(object a)
        {
            return this.OrgKai.Equals(((Belvotra.PackMage.FSharp.DivRes)a).OrgKai);
        }
        /// <summary>
        /// The hash is OrgKai itself, which stays consistent with Equals because both depend on
        /// nothing else.
        /// </summary>
        public override int GetHashCode()
        {
            return this.OrgKai;
        }
        /// <summary>
        /// Reports the OrgKai value and the two list lengths, for example "7, Papers:2, Divides:3";
        /// Length walks each list.
        /// </summary>
        public override string ToString()
        {
            return (((this.OrgKai.ToString() + ", Papers:") + this.Papers.Length.ToString()) + ", Divides:") + this.Divides.Length.ToString();
        }
        /// <summary>
        /// Explicit interface implementation, so ordering is reachable only through IComparable and
        /// sorts ascending by OrgKai.
        /// </summary>
        int System.IComparable.CompareTo(object other)
        {
            return this.OrgKai.CompareTo(((Belvotra.PackMage.FSharp.DivRes)other).OrgKai);
        }
    }

    /// <summary>
    /// Describes a book by width, height, bleed, page count, cut type and pairing flag. Comparison
    /// and equality cover all six fields, in that order.
    /// </summary>
    [System.SerializableAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags.ObjectType))]
    [Microsoft.FSharp.Core.StructAttribute]
    public struct Book : System.IEquatable<Belvotra.PackMage.FSharp.Book>, System.Collections.IStructuralEquatable, System.IComparable<Belvotra.PackMage.FSharp.Book>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Width and height exclude bleed; the Width_ and Height_ properties add bleed on both
        /// sides.
        /// </summary>
        internal double width;
        internal double height;
        internal double blood;
        internal int pageCount;
        internal Belvotra.PackMage.FSharp.CutType cutType;
        internal bool isPair;
        /// <summary>
        /// Lexicographic over width, height, blood, pageCount, cutType and isPair. For example, 148
        /// by 210 sorts before 148 by 297 whatever their page counts, because height is decided
        /// first.
        /// </summary>
        public int CompareTo(Belvotra.PackMage.FSharp.Book obj)
        {
            ref Belvotra.PackMage.FSharp.Book obj_1 = ref obj;

            int c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.width, obj_1.width);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.height, obj_1.height);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.blood, obj_1.blood);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.pageCount, obj_1.pageCount);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = this.cutType.CompareTo((object)obj_1.cutType, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.isPair, obj_1.isPair);
        }
        public int CompareTo(object obj)
        {
            return ((System.IComparable<Belvotra.PackMage.FSharp.Book>)this).CompareTo(((Belvotra.PackMage.FSharp.Book)obj));
        }
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            Belvotra.PackMage.FSharp.Book other = (Belvotra.PackMage.FSharp.Book)obj;
            ref Belvotra.PackMage.FSharp.Book obj_1 = ref other;

            int c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.width, obj_1.width);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.height, obj_1.height);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.blood, obj_1.blood);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(comp, this.pageCount, obj_1.pageCount);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            c = this.cutType.CompareTo((object)obj_1.cutType, comp);

            if (c < 0)
            {
                return c;
            }
            else if (c > 0)
            {
                return c;
            }

            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.isPair, obj_1.isPair);
        }
        /// <summary>
        /// Folds isPair first and width last, so the running value is shifted most for the
        /// earliest-declared fields. isPair contributes 1 or 0 directly rather than through the
        /// comparer.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int res = 0;

            res = (-1640531527 + ((this.isPair ? 1 : 0) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (this.cutType.GetHashCode(comp) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, this.pageCount) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.blood) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.height) + ((res << 6) + (res >> 2))));

            res = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.width) + ((res << 6) + (res >> 2))));

            return res;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Uses plain == on the doubles, so a NaN in width, height or blood makes this overload
        /// return false even against an identical value.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Belvotra.PackMage.FSharp.Book>(obj))
            {
                Belvotra.PackMage.FSharp.Book other = (Belvotra.PackMage.FSharp.Book)obj;

                // Checks run in field order and stop at the first mismatch; cutType is the only
                // field compared through the supplied comparer.
                return this.width == other.width ? (this.height == other.height ? (this.blood == other.blood ? (this.pageCount == other.pageCount ? (this.cutType.Equals((object)other.cutType, comp) ? this.isPair == other.isPair : false) : false) : false) : false) : false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Primary constructor; every other constructor chains here. The parameter p becomes
        /// pageCount.
        /// </summary>
        public Book(double width, double height, double blood, int p, Belvotra.PackMage.FSharp.CutType cutType, bool isPair)
        {
            this.width = width;
            this.height = height;
            this.blood = blood;
            this.pageCount = p;
            this.cutType = cutType;
            this.isPair = isPair;
        }
        /// <summary>
        /// Shortcut for a bare size: bleed 0, page count 0, ThreeCut and unpaired. With page count
        /// 0, CheckP is false for such a book.
        /// </summary>
        public Book(double w, double h): this(w, h, 0, 0)
        {
        }
        /// <summary>
        /// Defaults the cut type to ThreeCut and the pairing flag to false.
        /// </summary>
        public Book(double w, double h, double b, int p): this(w, h, b, p, Belvotra.PackMage.FSharp.CutType.ThreeCut, false)
        {
        }
        /// <summary>
        /// Copies every field of b except the cut type, which becomes c; isPair is kept even when c
        /// differs from b's cut type.
        /// </summary>
        public Book(Belvotra.PackMage.FSharp.Book b, Belvotra.PackMage.FSharp.CutType c): this(b.Width, b.Height, b.Blood, b.PageCount, c, b.IsPair)
        {
        }
        public int PageCount
        {
            get
            {
                return this.pageCount;
            }
        }
        public bool IsPair
        {
            get
            {
                return this.isPair;
            }
        }
        public double Width
        {
            get
            {
                return this.width;
            }
        }
        /// <summary>
        /// Width including bleed on both edges: width 210 with bleed 3 gives 216.
        /// </summary>
        public double Width_
        {
            get
            {
                return this.width + (this.blood * 2);
            }
        }
        public double Height
        {
            get
            {
                return this.height;
            }
        }
        /// <summary>
        /// Height including bleed on both edges: height 297 with bleed 3 gives 303.
        /// </summary>
        public double Height_
        {
            get
            {
                return this.height + (this.blood * 2);
            }
        }
        public double Blood
        {
            get
            {
                return this.blood;
            }
        }
        public Belvotra.PackMage.FSharp.CutType CutType
        {
            get
            {
                return this.cutType;
            }
        }
        /// <summary>
        /// Strictly wider-than-tall gives Short; a square book (equal width and height) falls to
        /// Long.
        /// </summary>
        public Belvotra.PackMage.FSharp.SpineType SpineType
        {
            get
            {
                return this.Width > this.Height ? Belvotra.PackMage.FSharp.SpineType.Short : Belvotra.PackMage.FSharp.SpineType.Long;
            }
        }
        /// <summary>
        /// Valid only for an even count of at least 2: 0 and 3 fail, 2 and 4 pass.
        /// </summary>
        public bool CheckP
        {
            get
            {
                return (this.PageCount % 2) == 0 ? this.PageCount >= 2 : false;
            }
        }
        /// <summary>
        /// Both unpadded dimensions must be at least 10; bleed is not counted.
        /// </summary>
        public bool CheckSize
        {
            get
            {
                return this.Width >= 10 ? this.Height >= 10 : false;
            }
        }
        /// <summary>
        /// A book that is already FourCut is returned unchanged, so applying this twice has the
        /// same effect as once.
        /// </summary>
        public Belvotra.PackMage.FSharp.Book BookPair
        {
            get
            {
                // Otherwise it builds a double-width FourCut book marked as paired, halving the
                // page count by integer division. Example: 148 by 210, bleed 3, 100 pages ThreeCut
                // becomes 296 by 210, bleed 3, 50 pages; 101 pages would also become 50.
                return this.CutType.Equals(Belvotra.PackMage.FSharp.CutType.FourCut, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer) ? this : new Book((this.Width * 2), this.Height, this.Blood, (this.pageCount / 2), Belvotra.PackMage.FSharp.CutType.FourCut, true);
            }
        }
        /// <summary>
        /// Chooses the labels by union tag: cut-type tag 1 prints "4Cut" and any other tag "3Cut";
        /// spine tag 1 prints "Short" and any other "Long". Example output: "148, 210, 3b, 100p,
        /// 3Cut, Long".
        /// </summary>
        public override string ToString()
        {
            return ((((((((((this.width.ToString() + ", ") + this.height.ToString()) + ", ") + this.blood.ToString()) + "b, ") + this.pageCount.ToString()) + "p, ") + (this.cutType.Tag == 1 ? "4Cut" : "3Cut")) + ", ") + (this.SpineType.Tag == 1 ? "Short" : "Long"));
        }
        public double Layout<a, b>(a paperW, b paperH)
        {
            var res = 0.0;
            return res;
        }
        /// <summary>
        /// Treats two NaN values in the same double field as equal, so this overload can return
        /// true where the comparer-based Equals(object, comp) returns false.
        /// </summary>
        public bool Equals(Belvotra.PackMage.FSharp.Book obj)
        {
            ref Belvotra.PackMage.FSharp.Book obj_1 = ref obj;

            // The double, int and cut-type checks must all pass before isPair is compared; any
            // earlier mismatch yields false.
            return ((((this.width == obj_1.width || (double.IsNaN(this.width) && double.IsNaN(obj_1.width))) && (this.height == obj_1.height || (double.IsNaN(this.height) && double.IsNaN(obj_1.height)))) && (this.blood == obj_1.blood || (double.IsNaN(this.blood) && double.IsNaN(obj_1.blood)))) && (this.pageCount == obj_1.pageCount)) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Belvotra.PackMage.FSharp.CutType>(this.cutType, obj_1.cutType) ? this.isPair == obj_1.isPair : false;
        }
        public override bool Equals(object obj)
        {
            if (Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Belvotra.PackMage.FSharp.Book>(obj))
            {
                Belvotra.PackMage.FSharp.Book obj_1 = (Belvotra.PackMage.FSharp.Book)obj;

                return this.Equals(obj_1);
            }
            else
            {
                return false;
            }
        }
    }
}
