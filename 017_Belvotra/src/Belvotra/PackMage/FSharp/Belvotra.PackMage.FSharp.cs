/*
 * Defines four immutable value types for panel layouts: a rows-by-columns board with a reversal
 * flag, a pair of boards with three counts, a layout record of P count, layout type, paper grid
 * and machine sequence, and a divisor-times-multiplier record that carries an F# list of indices.
 * BoardInfo, ComplexBoardInfo and DivDetail follow the F# structural pattern: comparison walks the
 * fields in a fixed order and stops at the first difference, and hashing folds the fields together
 * with a fixed constant and bit shifts. ComplexBoardInfo hands its two nested boards to
 * BoardInfo's own comparers and hashers. LayDetail decides both ordering and equality through
 * Default.Compare5 over derived keys. The fields are written in the constructors here, and the
 * copy helpers return new values rather than mutating.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.FSharp.Collections;

namespace Belvotra.PackMage.FSharp
{
    /// <summary>
    ///PackMage.BoardInfo
    ///</summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public struct BoardInfo : IEquatable<BoardInfo>, IComparable<BoardInfo>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        #region IComparable<BoardInfo> Members
        /// <summary>
        /// Orders by rows, then columns, then the reversal flag, where false sorts before true. The
        /// first nonzero result wins, so a 2x9 board sorts before a 3x1 board.
        /// </summary>
        public int CompareTo(BoardInfo obj) {
            BoardInfo obj2 = obj;
            int num = rows.CompareTo(obj2.rows);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                num = columns.CompareTo(obj2.columns);
                if (num < 0)
                {
                    return num;
                }
                else if (num > 0)
                {
                    return num;
                }
                else
                {
                    num = isAllowReversal.CompareTo(obj2.isAllowReversal);
                    // Passes the flag comparison through unchanged; the nested checks leave its
                    // sign and value as they are.
                    return num < 0 ? num : num > 0 ? num : 0;
                }
            }
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Unboxes the argument, so a null or a value of another type makes the cast throw instead
        /// of returning a result.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((BoardInfo)obj);
        }
        #endregion

        #region IStructuralComparable Members
        /// <summary>
        /// Gives the same ordering as the typed CompareTo. The comparer argument is ignored because
        /// all three fields are primitives.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            BoardInfo obj2 = (BoardInfo)obj;
            BoardInfo obj3 = obj2;
            int num = rows.CompareTo(obj3.rows);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                num = columns.CompareTo(obj3.columns);
                if (num < 0)
                {
                    return num;
                }
                else if (num > 0)
                {
                    return num;
                }
                else
                {
                    num = isAllowReversal.CompareTo(obj3.isAllowReversal);
                    return num < 0 ? num : num > 0 ? num : 0;
                }
            }
        }
        #endregion

        #region IStructuralEquatable Members
        /// <summary>
        /// Folds the fields in reverse declaration order, flag then columns then rows. Each step
        /// adds the constant to the field plus num shifted left 6 and right 2. Integer overflow
        /// wraps silently. For example, a true flag makes the first step produce the constant plus
        /// 1.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            num = -1640531527 + ((isAllowReversal ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (columns + ((num << 6) + (num >> 2)));
            num = -1640531527 + (rows + ((num << 6) + (num >> 2)));
            return num;
        }
        #endregion

        #region 对象方法
        /// <summary>
        /// Delegates to the structural hash, so Dictionary and HashSet lookups agree with the
        /// IStructuralEquatable path.
        /// </summary>
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        #endregion

        #region IStructuralEquatable Members
        /// <summary>
        /// A null or non-BoardInfo argument gives false rather than throwing. Otherwise all three
        /// fields must match; the comparer is not consulted.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            bool flag;
            if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<BoardInfo>(obj)) {
                BoardInfo obj2 = (BoardInfo)obj;
                BoardInfo obj3 = obj2;
                flag = rows == obj3.rows && columns == obj3.columns ? isAllowReversal == obj3.isAllowReversal : false;
            }
            else {
                flag = false;
            }
            return flag;
        }
        #endregion

        #region 公共构造函数
        /// <summary>
        /// No validation is done. Zero or negative sizes are stored as given, and they flow into
        /// Count and into the ComplexBoardInfo comparisons.
        /// </summary>
        public BoardInfo(int rows, int columns, bool isAllowReversal) {
            this.rows = rows;
            this.columns = columns;
            this.isAllowReversal = isAllowReversal;
        }

        /// <summary>
        /// Copies the grid size from an existing board and replaces only the reversal flag. Colone
        /// produces the same result.
        /// </summary>
        public BoardInfo(BoardInfo board,bool b)
            : this(board.Rows, board.Columns, b) {
        }

        internal int rows;

        internal int columns;

        internal bool isAllowReversal;

        #endregion

        #region 公共属性
        public int Rows {
            get {
                return rows;
            }
        }

        public int Columns {
            get {
                return columns;
            }
        }

        public bool IsAllowReversal {
            get {
                return isAllowReversal;
            }
        }

        #endregion

        #region 公共实例方法
        /// <summary>
        /// Cell count of the grid, so a 3x4 board gives 12. A zero dimension gives 0.
        /// </summary>
        public int Count() {
            return (this.Rows * this.Columns);
        }

        public BoardInfo Colone(bool b)
        {
            return new BoardInfo(this.Rows, this.Columns, b);
        } 
        
        /// <summary>
        /// Produces text such as "3*4" followed by one of two fixed labels chosen by the reversal
        /// flag.
        /// </summary>
        public override string ToString() {
            string item1 = string.Concat(this.rows.ToString() + "*",this.columns.ToString());
            string item2 = this.isAllowReversal ? "自反" : "正反";
            return item1 + item2;
        }
        #endregion

        #region IEquatable<BoardInfo> Members
        /// <summary>
        /// Field-by-field equality that matches the three keys CompareTo uses, so Equals is true
        /// exactly when CompareTo returns 0.
        /// </summary>
        public bool Equals(BoardInfo obj)
        {
            BoardInfo complexBoard = obj;
            return this.rows == complexBoard.rows && this.columns == complexBoard.columns ? this.isAllowReversal == complexBoard.isAllowReversal : false;
        }
        #endregion

        #region 对象方法
        /// <summary>
        /// Type-tests before unboxing, so a null or foreign object yields false where
        /// CompareTo(object) would throw.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool flag;
            if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<BoardInfo>(obj))
            {
                BoardInfo RHS = (BoardInfo)obj;
                flag = Equals(RHS);
            }
            else
            {
                flag = false;
            }
            return flag;
        }
        #endregion
    }

    /// <summary>
    ///PackMage.ComplexBoardInfo
    /// 存放两个拼版信息
    ///</summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public struct ComplexBoardInfo : IEquatable<ComplexBoardInfo>, IComparable<ComplexBoardInfo>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        #region IComparable<ComplexBoardInfo> Members
        /// <summary>
        /// Compares lexicographically: board A, board B, units per sheet, board count, then product
        /// count. The nested boards go through BoardInfo's structural CompareTo with the F# generic
        /// comparer, so they order by rows, columns, then flag.
        /// </summary>
        public int CompareTo(ComplexBoardInfo obj) {
            ComplexBoardInfo obj2 = obj;
            int num = this.item1.CompareTo((object)obj2.item1, LanguagePrimitives.GenericComparer);
            if (num < 0) {
                return num;
            } else if (num > 0) {
                return num;
            } else {
                num = this.item2.CompareTo((object)obj2.item2, LanguagePrimitives.GenericComparer);
                if (num < 0) {
                    return num;
                } else if (num > 0) {
                    return num;
                } else {
                    // This step is reached only when both nested boards compare equal.
                    num = this.unitsPerSheet.CompareTo(obj2.unitsPerSheet);
                    if (num < 0) {
                        return num;
                    } else if (num > 0) {
                        return num;
                    } else {
                        num = this.boardCount.CompareTo(obj2.boardCount);
                        if (num < 0) {
                            return num;
                        } else if (num > 0) {
                            return num;
                        } else {
                            num = this.productCount.CompareTo(obj2.productCount);
                            return num < 0 ? num : num > 0 ? num : 0;
                        }
                    }
                }
            }
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Unboxes, so a null or mismatched argument throws rather than returning a result.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((ComplexBoardInfo)obj);
        }
        #endregion

        #region IStructuralComparable Members
        /// <summary>
        /// Same field order as the typed overload, except that the supplied comparer is forwarded
        /// to the two nested boards.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            ComplexBoardInfo obj2 = (ComplexBoardInfo)obj;
            ComplexBoardInfo obj3 = obj2;
            int num = this.item1.CompareTo((object)obj3.item1, comp);
            if (num < 0) {
                return num;
            } else if (num > 0) {
                return num;
            } else {
                num = this.item2.CompareTo((object)obj3.item2, comp);
                if (num < 0) {
                    return num;
                } else if (num > 0) {
                    return num;
                } else {
                    num = this.unitsPerSheet.CompareTo(obj3.unitsPerSheet);
                    if (num < 0) {
                        return num;
                    } else if (num > 0) {
                        return num;
                    } else {
                        num = this.boardCount.CompareTo(obj3.boardCount);
                        if (num < 0) {
                            return num;
                        } else if (num > 0) {
                            return num;
                        } else {
                            num = this.productCount.CompareTo(obj3.productCount);
                            return num < 0 ? num : num > 0 ? num : 0;
                        }
                    }
                }
            }
        }
        #endregion

        #region IStructuralEquatable Members
        /// <summary>
        /// Hashes in reverse order, from product count back to board A. The nested boards
        /// contribute through their structural GetHashCode with the same comparer, so equal pairs
        /// always hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            num = -1640531527 + (this.productCount + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.boardCount + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.unitsPerSheet + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }
        #endregion

        #region 对象方法
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        #endregion

        #region IStructuralEquatable Members
        /// <summary>
        /// Returns false for null or other types. Otherwise all five fields must match, and the
        /// nested boards are checked with the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            bool flag;
            if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<ComplexBoardInfo>(obj)) {
                ComplexBoardInfo obj2 = (ComplexBoardInfo)obj;
                ComplexBoardInfo obj3 = obj2;
                flag = this.item1.Equals(obj3.item1, comp) && this.item2.Equals(obj3.item2, comp) && this.unitsPerSheet == obj3.unitsPerSheet && this.boardCount == obj3.boardCount && this.productCount == obj3.productCount;
            }
            else {
                flag = false;
            }
            return flag;
        }
        #endregion

        #region 公共构造函数
        /// <summary>
        /// The p argument is stored as units per sheet and is read back through UnitP. No
        /// cross-check is made between the counts and the two boards.
        /// </summary>
        public ComplexBoardInfo(BoardInfo item1, BoardInfo item2, int p, int boardCount, int productCount) {
            this.item1 = item1;
            this.item2 = item2;
            this.unitsPerSheet = p;
            this.boardCount = boardCount;
            this.productCount = productCount;
        }

        internal BoardInfo item1;

        internal BoardInfo item2;

        internal int unitsPerSheet;

        internal int boardCount;

        internal int productCount;

        #endregion

        #region 公共属性
        public BoardInfo Item1 {
            get {
                return this.item1;
            }
        }

        public BoardInfo Item2 {
            get {
                return this.item2;
            }
        }

        /// <summary>
        /// 一块拼版上拼版信息A的数量
        /// </summary>
        public int BoardCount {
            get {
                return this.boardCount;
            }
        }

        /// <summary>
        /// Returns the value passed as p to the constructor.
        /// </summary>
        public int UnitP {
            get {
                return this.unitsPerSheet;
            }
        }

        /// <summary>
        /// Returns the productCount given at construction; nothing here derives it from the boards.
        /// </summary>
        public int UnitProduct {
            get {
                return this.productCount;
            }
        }

        #endregion

        #region 公共实例方法
        /// <summary>
        /// Builds one summary line: units per sheet with a "P" suffix, product count, board count,
        /// then each nested board's ToString inside brackets labelled A and B.
        /// </summary>
        public override string ToString() {
            string item = "每版：";
            item = string.Concat(
                item,this.unitsPerSheet.ToString(),"P ",
                this.productCount.ToString(), "个产品", " 版套数：",
                this.boardCount.ToString(), "  版A[");
            item = string.Concat(item, this.item1.ToString(), "]");
            item += "  版B[";
            item = string.Concat(item, this.item2.ToString(), "]");
            return item;
        }
        #endregion

        #region IEquatable<ComplexBoardInfo> Members
        /// <summary>
        /// Uses the same five fields as CompareTo, so equality agrees with an ordering result of 0.
        /// </summary>
        public bool Equals(ComplexBoardInfo obj) {
            ComplexBoardInfo complexBoard = obj;
            return this.item1.Equals(complexBoard.item1) && this.item2.Equals(complexBoard.item2) && this.unitsPerSheet == complexBoard.unitsPerSheet && this.boardCount == complexBoard.boardCount ? this.productCount == complexBoard.productCount : false;
        }
        #endregion

        #region 对象方法
        /// <summary>
        /// Type-tests first, so null or a foreign type gives false instead of an exception.
        /// </summary>
        public override bool Equals(object obj) {
            bool flag;
            if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<ComplexBoardInfo>(obj)) {
                ComplexBoardInfo rHS = (ComplexBoardInfo)obj;
                flag = Equals(rHS);
            }
            else {
                flag = false;
            }
            return flag;
        }
        #endregion
    }

    /// <summary>
    ///PackMage.LayDetail
    ///</summary>
	[Serializable]
    [CustomEquality]
    [CustomComparison]
    [Struct]
	[CompilationMapping(SourceConstructFlags.ObjectType)]
	public struct LayDetail : IComparable
	{
		#region IComparable Members
		/// <summary>
		/// Explicit implementation, so it is reachable only through an IComparable reference, as
		/// Equals uses it. The cast throws for null or any non-LayDetail argument.
		/// </summary>
		int IComparable.CompareTo(object other)
		{
			LayDetail obj = (LayDetail)other;
			// Hands Default.Compare5 five derived keys for each side: OrgP, the paper area, the
			// negated gap between rows and columns, rows, and columns. A 3x5 sheet gives area 15
			// and key -2. OrgLayoutType and Machines are never passed, so they play no part in
			// ordering or equality.
			return Default.Compare5(this.OrgP, this.PaperRows * this.PaperColumns, -Math.Abs(this.PaperRows - this.PaperColumns), this.PaperRows, this.PaperColumns, obj.OrgP, obj.PaperRows * obj.PaperColumns, -Math.Abs(obj.PaperRows - obj.PaperColumns), obj.PaperRows, obj.PaperColumns);
		}
		#endregion

		#region 公共构造函数
        /// <summary>
        /// Stores the machine sequence by reference as passed. Nothing enumerates it until ToString
        /// runs the formatter over it.
        /// </summary>
        public LayDetail(int orgP, LayoutType orgType, int paperR, int paperC, IEnumerable<int> mSeq)
        {
			this.orgP = orgP;
			this.orgType = orgType;
			this.paperR = paperR;
			this.paperC = paperC;
			this.mSeq = mSeq;
		}

        /// <summary>
        /// Keeps every value from the old layout and swaps in a new machine sequence. Because
        /// machines are not part of the comparison, the result compares equal to the old one.
        /// </summary>
        public LayDetail(LayDetail old, IEnumerable<int> ms)
            : this(old.OrgP, old.OrgLayoutType, old.PaperRows, old.PaperColumns, ms)
        {
        }

        internal int orgP;

        internal LayoutType orgType;

        internal int paperR;

        internal int paperC;

        internal IEnumerable<int> mSeq;

		#endregion

		#region 公共属性
		public int OrgP
        {
			get
            {
				return this.orgP;
			}
		}
        /// <summary>
        /// 版工艺
        /// </summary>
        public LayoutType OrgLayoutType
        {
			get
            {
				return this.orgType;
			}
		}

		public int PaperRows
        {
			get
            {
				return this.paperR;
			}
		}

		public int PaperColumns
        {
			get
            {
				return this.paperC;
			}
		}

		public IEnumerable<int> Machines
        {
			get
            {
				return this.mSeq;
			}
		}

		#endregion

		#region 公共实例方法
        /// <summary>
        /// 版套数
        /// </summary>
        /// <returns></returns>
        public int GetPrintPaperQty()
        {
            // Integer division truncates: OrgP 10 on a 2x2 sheet gives 2. A zero row or column
            // count throws DivideByZeroException.
            int p = this.orgP;
            return p / (paperR * paperC);
        }
        /// <summary>
        /// Packs OrgP and the paper area into one int. For example, OrgP 4 on a 2x3 sheet gives
        /// 4006.
        /// </summary>
        public int GetHashCodeEx()
        {
            return OrgP * 1000 + PaperRows * PaperColumns;
        }

		/// <summary>
		/// Equality is defined as an ordering result of 0, so two layouts differing only in layout
		/// type or machines are equal. A null or non-LayDetail argument gives false before the cast
		/// is attempted.
		/// </summary>
		public override bool Equals(object a)
		{
			return a is LayDetail && ((IComparable)this).CompareTo(a) == 0;
		}

        /// <summary>
        /// ORs together the hashes of the same five keys sent to Compare5, so layout type and
        /// machines do not affect the hash either.
        /// </summary>
        public override int GetHashCode()
        {
            return this.OrgP.GetHashCode() | (this.PaperRows * this.PaperColumns).GetHashCode() | (-Math.Abs(this.PaperRows - this.PaperColumns)).GetHashCode() | this.PaperRows.GetHashCode() | this.PaperColumns.GetHashCode();
        }

		public override string ToString()
		{
            // The formatter is an F# function value; Invoke applies it to the machine sequence to
            // get the text appended after the "MachineID" label.
            FSharpFunc<IEnumerable<int>, string> machineFormatter = new Layout.DivDetailSorting.MachineSeqFormatter();
            return string.Concat(new object[]
			{		
				this.OrgP.ToString() + ",",
				this.OrgLayoutType.ToString(), ",",
				this.PaperRows.ToString(), "*",
                this.PaperColumns.ToString(), "，MachineID",
				machineFormatter.Invoke(this.Machines)
			});
		}

        /// <summary>
        /// 版详细，但不含机器名
        /// </summary>
        /// <returns></returns>
        public string ToStringEx()
        {
            // Same layout as ToString, such as "8,<layout type>,2*4", without the machine part, so
            // it never enumerates the machine sequence.
            return string.Concat(new object[] 
            {
                this.OrgP.ToString() + ",",
                this.OrgLayoutType.ToString(), ",",
                this.PaperRows.ToString(), "*",
                this.PaperColumns.ToString()
            });
        }
		#endregion
	}
    /// <summary>
    ///拼版出纸详细信息
    ///</summary>
	[Serializable]
	[Struct]
	[CompilationMapping(SourceConstructFlags.ObjectType)]
	public struct DivDetail : IEquatable<DivDetail>, IComparable<DivDetail>, IComparable, IStructuralEquatable, IStructuralComparable
	{
		#region IComparable<DivDetail> Members
        /// <summary>
        /// Orders by divisor, then multiplier, and only when both tie does it compare the index
        /// lists.
        /// </summary>
        public int CompareTo(DivDetail obj)
        {
			DivDetail obj2 = obj;
			int num = this.divisor.CompareTo(obj2.divisor);
			if (num < 0)
			{
				return num;
			}
			else if (num > 0)
			{
				return num;
			}
			else
			{
				num = this.multiplier.CompareTo(obj2.multiplier);
				if (num < 0)
				{
					return num;
				}
				else if (num > 0)
				{
					return num;
				}
				else
				{
					// F# lists compare element by element with the generic comparer, and a shorter
					// prefix sorts first.
					return this.list.CompareTo(obj2.list, LanguagePrimitives.GenericComparer);
				}
			}
		}
		#endregion

		#region IComparable Members
		public int CompareTo(object obj)
		{
			return this.CompareTo((DivDetail)obj);
		}
		#endregion

		#region IStructuralComparable Members
		/// <summary>
		/// Same order as the typed overload; the supplied comparer is used only for the list step.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			DivDetail obj2 = (DivDetail)obj;
			DivDetail obj3 = obj2;
			int num = this.divisor.CompareTo(obj3.divisor);
			if (num < 0)
			{
				return num;
			}
			else if (num > 0)
			{
				return num;
			}
			else
			{
				num = this.multiplier.CompareTo(obj3.multiplier);
				if (num < 0)
				{
					return num;
				}
				else if (num > 0)
				{
					return num;
				}
				else
				{
					return this.list.CompareTo(obj3.list, comp);
				}
			}
		}
		#endregion

		#region IStructuralEquatable Members
        /// <summary>
        /// Folds the list hash, then the multiplier, then the divisor. Each step uses the same
        /// constant-plus-shift combine, with wraparound on overflow.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
			int num = 0;
			num = -1640531527 + (this.list.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (this.multiplier + ((num << 6) + (num >> 2)));
			num = -1640531527 + (this.divisor + ((num << 6) + (num >> 2)));
			return num;
		}
		#endregion

		#region 对象方法
		public override int GetHashCode()
		{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		#endregion

		#region IStructuralEquatable Members
        /// <summary>
        /// False for null or other types. Otherwise divisor and multiplier must match before the
        /// lists are compared structurally with the given comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
			bool flag;
			if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<DivDetail>(obj))
			{
				DivDetail obj2 = (DivDetail)obj;
				DivDetail obj3 = obj2;
                flag = this.divisor == obj3.divisor && this.multiplier == obj3.multiplier ? this.list.Equals(obj3.list, comp) : false;
			}
			else
			{
				flag = false;
			}
			return flag;
		}
		#endregion

		#region 公共构造函数
        /// <summary>
        /// The list is held as given. F# lists are immutable, so values produced from this one can
        /// share it.
        /// </summary>
        public DivDetail(int p, int n, FSharpList<int> list)
        {
			this.divisor = p;
			this.multiplier = n;
			this.list = list;
		}

        internal int divisor;

        internal int multiplier;

        internal FSharpList<int> list;
		#endregion

		#region 公共属性
        public int Divisor
        {
			get
			{
				return this.divisor;
			}
		}

		public int Multiplier
		{
			get
			{
				return this.multiplier;
			}
		}

		#endregion

		#region 公共实例方法
        /// <summary>
        /// Returns a new value with x added to the multiplier and the same index list. A negative x
        /// lowers the multiplier, and no bounds are checked.
        /// </summary>
        public DivDetail AddN(int x)
        {
			return new DivDetail(this.divisor, this.multiplier + x, this.list);
		}

        public FSharpList<int> PaperIdxList {
            get {
                return this.list;
            }
        }

        /// <summary>
        /// Product of divisor and multiplier: divisor 3 with multiplier 4 gives 12.
        /// </summary>
        public int CountP() {
            return this.Divisor * this.Multiplier;
        }

		public override string ToString()
		{
            // Renders as product, divisor and multiplier, so divisor 3 and multiplier 4 prints
            // "12=3x4". The index list is not shown.
            return this.CountP().ToString() + "=" + this.Divisor.ToString() + "x" + this.Multiplier.ToString();
		}
		#endregion

		#region IEquatable<DivDetail> Members
		public bool Equals(DivDetail obj)
		{
			DivDetail divDetail = obj;
            // The F# generic equality intrinsic compares the two lists element by element,
            // matching the structural Equals overload.
            return this.divisor == divDetail.divisor && this.multiplier == divDetail.multiplier ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<int>>(this.list, divDetail.list) : false;
		}
		#endregion

		#region 对象方法
        /// <summary>
        /// Type-tests before unboxing, so null or a foreign type yields false instead of an
        /// exception.
        /// </summary>
        public override bool Equals(object obj)
        {
			bool flag;
			if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<DivDetail>(obj))
			{
				DivDetail rHS = (DivDetail)obj;
				flag = this.Equals(rHS);
			}
			else
			{
				flag = false;
			}
			return flag;
		}
		#endregion
	}
}
