/*
 * Two F#-style value types describe grids of Book items. LayoutResoult holds a row count, a column
 * count and a LayoutType, and computes the footprint of the grid, a padded and clamped page size,
 * and the unused share of an area. LayoutResoultComplex holds rows and columns as pairs that split
 * the grid into two blocks. It derives its orientation from which second part is zero, builds a
 * BoardInfo pair, divides a quantity between the blocks, and moves units from one part to the
 * other while LayoutResoult.PageSize and DelClass.IsFit still accept both blocks. Both types
 * compare, hash and test equality field by field, handing the LayoutType part to its own
 * comparer-aware methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Belvotra.PackMage.FSharp
{
/// <summary>
/// <para>LayoutResoultを表現したクラス </para>
/// </summary>
[Serializable()]
public struct LayoutResoult : IComparable<LayoutResoult>,
                              IComparable,
                              IStructuralEquatable,
                              IStructuralComparable,
                              IEquatable<LayoutResoult>
{

#region Init, Finalize
	/// <summary>
	/// These three fields are the whole state, and every comparison, hash and equality test below
	/// reads exactly these three.
	/// </summary>
	internal int rows;
	internal int columns;
	internal LayoutType layout;
#endregion

#region 外部インターフェイス
	/// <summary>
	/// Sorts by rows first, then columns, then layout, so 2x5 sorts before 3x1 whatever the
	/// layouts.
	/// </summary>
	public int CompareTo(LayoutResoult obj)
			{
			int result = rows < obj.rows ? -1 : ((rows > obj.rows) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = columns < obj.columns ? -1 : ((columns > obj.columns) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			return layout.CompareTo(obj.layout, LanguagePrimitives.GenericComparer);
			}

	/// <summary>
	/// Unboxes without a type test, so an object of another type throws InvalidCastException and
	/// null throws NullReferenceException.
	/// </summary>
	public int CompareTo(object obj)
			{
			return this.CompareTo((LayoutResoult) obj);
			}

	/// <summary>
	/// Same ordering as the typed CompareTo, except that the supplied comparer is passed on to the
	/// layout comparison.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
			{
			LayoutResoult other = (LayoutResoult) obj;
			int result = rows < other.rows ? -1 : ((rows > other.rows) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = columns < other.columns ? -1 : ((columns > other.columns) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			return layout.CompareTo(other.layout, comp);
			}

	public int GetHashCode(IEqualityComparer comp)
			{
			int hash = 0;
			// Folds layout, then columns, then rows into one accumulator; each step shifts and
			// adds the previous value, so swapping rows and columns usually changes the hash.
			hash = -1640531527 + ((((hash << 6)) + (hash >> 2)) + (layout.GetHashCode(comp)));
			hash = -1640531527 + ((((hash << 6)) + (hash >> 2)) + (columns));
			hash = -1640531527 + ((((hash << 6)) + (hash >> 2)) + (rows));
			return hash;
			}

	public override int GetHashCode()
			{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

	public bool Equals(object obj, IEqualityComparer comp)
			{
			// The type test fails for null and for boxed values of any other type, so those cases
			// return false instead of throwing.
			if( LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<LayoutResoult>(obj) )
				{
				LayoutResoult other = (LayoutResoult) obj;
				if( rows == other.rows )
					{
					if( columns == other.columns )
						{
						return layout.Equals(other.layout, comp);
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

	public LayoutResoult(int rows, int columns, LayoutType layout)
			{
			this.rows = rows;
			this.columns = columns;
			this.layout = layout;
			}

	/// <summary>
	/// A layout built from counts alone is horizontal.
	/// </summary>
	public LayoutResoult(int r, int c) : 
			this(r, c, Belvotra.PackMage.FSharp.LayoutType.Hor)
			{
			}

	/// <summary>
	/// Copies the counts of an existing result and replaces only its layout.
	/// </summary>
	public LayoutResoult(LayoutResoult org, LayoutType lay) : 
			this(org.Rows, org.Columns, lay)
			{
			}

	public int Rows
			{
			get
				{
				return rows;
				}
			}

	public int Columns
			{
			get
				{
				return columns;
				}
			}

	public LayoutType LayoutType
			{
			get
				{
				return layout;
				}
			}

	/// <summary>
	/// Total number of cells, for example 2 rows by 3 columns gives 6.
	/// </summary>
	public int Count()
			{
			return (Rows * Columns);
			}

	public Tuple<double,double> Occupy(Book book)
			{
			// HorOrVer is measured like Hor; only Ver swaps the book's sides. With a 100x150 book
			// in 2 rows and 3 columns, Hor gives 300x300 and Ver gives 450x200.
			bool horizontal = this.LayoutType.Equals(Belvotra.PackMage.FSharp.LayoutType.Hor, LanguagePrimitives.GenericEqualityComparer)
					|| this.LayoutType.Equals(Belvotra.PackMage.FSharp.LayoutType.HorOrVer, LanguagePrimitives.GenericEqualityComparer);
			if( horizontal )
				{
				return new Tuple<double, double>(book.Width_ * (double) Columns, book.Height_ * (double) Rows);
				}
			else
				{
				return new Tuple<double, double>(book.Height_ * (double) Columns, book.Width_ * (double) Rows);
				}
			}

	public Tuple<double,double> PageSize(Book book, double bite, double pull, double minW, double minH)
			{
			Tuple<double, double> occupied = this.Occupy(book);
			double width = occupied.Item1;
			double height = occupied.Item2;
			// Orders the two minimums so that shortMin is never larger than longMin, whichever
			// argument held the smaller value.
			Tuple<double, double> minSize = minW <= minH ? new Tuple<double, double>(
		minW, minH) : new Tuple<double, double>(minH, minW);
			double shortMin = minSize.Item1;
			double longMin = minSize.Item2;
			// Bite goes on the side that was shorter before padding and pull on the other side,
			// and each side is then raised to its minimum. Example: occupied 300x200, bite 10,
			// pull 20, minimums 400 and 350 gives height 210 raised to 350 and width 320 raised to
			// 400, so the result is (400, 350).
			if( (width <= height) )
				{
				width = width + bite;
				height = height + pull;
				if( width < shortMin )
					{
					width = shortMin;
					}
				if( height < longMin )
					{
					height = longMin;
					}
				}
			else
				{
				height = height + bite;
				width = width + pull;
				if( height < shortMin )
					{
					height = shortMin;
					}
				if( width < longMin )
					{
					width = longMin;
					}
				}
			return new Tuple<double, double>(width, height);
			}

	/// <summary>
	/// The area is (width, height) and is compared with the Occupy footprint. With double
	/// arithmetic, a zero-size area gives NaN or infinity instead of throwing.
	/// </summary>
	public double LostRate(Book book, Tuple<double,double> area)
			{
			Tuple<double, double> occupied = this.Occupy(book);
			double usedWidth = occupied.Item1;
			double usedHeight = occupied.Item2;
			double areaWidth = area.Item1;
			double areaHeight = area.Item2;
			// The share of the area left unused. Example: area 10x20, used 8x15 gives (200 - 120) /
			// 200 = 0.4.
			return (areaWidth * areaHeight - usedWidth * usedHeight) / (areaWidth * areaHeight);
			}

	public override string ToString()
			{
			// Produces text such as "2X3 Hor"; any tag that is not Ver or HorOrVer prints as Hor.
			string prefix = this.Rows.ToString() + ("X") + this.Columns.ToString() + (" ");
			switch( this.LayoutType.Tag )
				{
				case Belvotra.PackMage.FSharp.LayoutType.Tags.Ver:
					{
					return (prefix) + (
				"Ver");
					}
				case Belvotra.PackMage.FSharp.LayoutType.Tags.HorOrVer:
					{
					return (prefix) + (
				"HorOrVer");
					}
				default:
					{
					return (prefix) + (
				"Hor");
					}
				}
			}

	/// <summary>
	/// Same field order as the comparer-aware Equals, but the layout uses its own plain Equals.
	/// </summary>
	public bool Equals(LayoutResoult obj)
			{
			if( rows == obj.rows )
				{
				if( columns == obj.columns )
					{
					return layout.Equals(obj.layout);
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

	public override bool Equals(object obj)
			{
			if( LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<LayoutResoult>(obj) )
				{
				LayoutResoult other = (LayoutResoult) obj;
				return this.Equals(other);
				}
			else
				{
				return false;
				}
			}
#endregion

}

/// <summary>
/// <para>LayoutResoultComplexを表現したクラス </para>
/// </summary>
[Serializable()]
public struct LayoutResoultComplex : IComparable<LayoutResoultComplex>,
                                     IComparable,
                                     IStructuralEquatable,
                                     IStructuralComparable,
                                     IEquatable<LayoutResoultComplex>
{

#region Init, Finalize
	/// <summary>
	/// Each tuple is (first part, second part) of a split dimension. Comparison, hashing, the count
	/// properties and IsEmpty dereference these tuples, so they must be non-null.
	/// </summary>
	internal Tuple<int,int> rows;
	internal Tuple<int,int> columns;
	internal LayoutType layout;
#endregion

#region 外部インターフェイス
	/// <summary>
	/// Lexicographic order over rows.Item1, rows.Item2, columns.Item1, columns.Item2 and then
	/// layout.
	/// </summary>
	public int CompareTo(LayoutResoultComplex obj)
			{
			int result = rows.Item1 < obj.rows.Item1 ? -1 : ((rows.Item1 > obj.rows.Item1) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = rows.Item2 < obj.rows.Item2 ? -1 : ((rows.Item2 > obj.rows.Item2) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = columns.Item1 < obj.columns.Item1 ? -1 : ((columns.Item1 > obj.columns.Item1) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = columns.Item2 < obj.columns.Item2 ? -1 : ((columns.Item2 > obj.columns.Item2) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			return layout.CompareTo(obj.layout, LanguagePrimitives.GenericComparer);
			}

	public int CompareTo(object obj)
			{
			return this.CompareTo((LayoutResoultComplex) obj);
			}

	public int CompareTo(object obj, IComparer comp)
			{
			LayoutResoultComplex other = (LayoutResoultComplex) obj;
			int result = rows.Item1 < other.rows.Item1 ? -1 : ((rows.Item1 > other.rows.Item1) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = rows.Item2 < other.rows.Item2 ? -1 : ((rows.Item2 > other.rows.Item2) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = columns.Item1 < other.columns.Item1 ? -1 : ((columns.Item1 > other.columns.Item1) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			result = columns.Item2 < other.columns.Item2 ? -1 : ((columns.Item2 > other.columns.Item2) ? 1 : 0);
			if( result != 0 )
				{
				return result;
				}
			return layout.CompareTo(other.layout, comp);
			}

	public int GetHashCode(IEqualityComparer comp)
			{
			int hash = 0;
			hash = -1640531527 + ((((hash << 6)) + (hash >> 2)) + (layout.GetHashCode(comp)));
			int columnsFirst = columns.Item1;
			int columnsSecond = columns.Item2;
			// Each pair is reduced to (33 * first) XOR second before it is mixed in, in the order
			// layout, columns, rows.
			hash = -1640531527 + ((((hash << 6)) + (hash >> 2)) + (((columnsFirst << 5) + columnsFirst) ^ columnsSecond));
			int rowsFirst = rows.Item1;
			int rowsSecond = rows.Item2;
			hash = -1640531527 + ((((hash << 6)) + (hash >> 2)) + (((rowsFirst << 5) + rowsFirst) ^ rowsSecond));
			return hash;
			}

	public override int GetHashCode()
			{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

	public bool Equals(object obj, IEqualityComparer comp)
			{
			if( LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<LayoutResoultComplex>(obj) )
				{
				LayoutResoultComplex other = (LayoutResoultComplex) obj;
				if( rows.Item1 == other.rows.Item1 && rows.Item2 == other.rows.Item2 )
					{
					if( columns.Item1 == other.columns.Item1 && columns.Item2 == other.columns.Item2 )
						{
						return layout.Equals(other.layout, comp);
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

	public LayoutResoultComplex(Tuple<int,int> rows, Tuple<int,int> columns, LayoutType layout)
			{
			this.rows = rows;
			this.columns = columns;
			this.layout = layout;
			}

	public LayoutResoultComplex(Tuple<int,int> r, Tuple<int,int> c) : 
			this(r, c, Belvotra.PackMage.FSharp.LayoutType.Hor)
			{
			}

	public LayoutResoultComplex(LayoutResoultComplex org, LayoutType lay) : 
			this(org.Rows, org.Columns, lay)
			{
			}

	public Tuple<int,int> Rows
			{
			get
				{
				return rows;
				}
			}

	public Tuple<int,int> Columns
			{
			get
				{
				return columns;
				}
			}

	/// <summary>
	/// Sum of both parts; rows (2,1) gives 3.
	/// </summary>
	public int RowsCount
			{
			get
				{
				return Operators.Fst<int, int>(rows) + Operators.Snd<int, int>(rows);
				}
			}

	public int ColumnsCount
			{
			get
				{
				return Operators.Fst<int, int>(columns) + Operators.Snd<int, int>(columns);
				}
			}

	public LayoutType LayoutType
			{
			get
				{
				return layout;
				}
			}

	public LayoutResoultComplex GetMaxDiff(Book book, double bite, double pull, Tuple<double,double,double,double> area)
			{
			// Moves one unit at a time from the second part of the split dimension into the first,
			// and keeps each move only while both candidate blocks still fit the area according to
			// DelClass.IsFit.
			DelFitSize isFit = DelClass.IsFit;
			LayoutResoultComplex current = this;
			// The third and fourth area items are the minimum page sides passed to PageSize; the
			// whole four-item area goes to IsFit.
			Tuple<double, double> minSize = new Tuple<double, double>(area.Item3, area.Item4);
			bool searching = true;
			if( current.GetOrgLayoutType.Equals(Belvotra.PackMage.FSharp.LayoutType.Hor, LanguagePrimitives.GenericEqualityComparer) )
				{
				// Stops when the second part reaches 1 or when a move fails, so columns (3,3) can
				// reach at most (5,1). The total column count never changes.
				while( Operators.Snd<int, int>(current.Columns) > 1 && searching )
					{
					Tuple<int, int> nextColumns = new Tuple<int, int>(((Operators.Fst<int, int>(current.Columns)) + 1), ((Operators.Snd<int, int>(
					current.Columns)) - 1));
					// Both candidate blocks use the enlarged first column count, one with
					// rows.Item1 and one with rows.Item2, and each is sized as a plain
					// LayoutResoult with the current layout.
					LayoutResoult firstBlock = new LayoutResoult(Operators.Fst<int, int>(current.Rows), Operators.Fst<int, int>(nextColumns), current.LayoutType);
					Tuple<double, double> firstSize = firstBlock.PageSize(book, bite, pull, minSize.Item1, minSize.Item2);
					LayoutResoult secondBlock = new LayoutResoult(Operators.Snd<int, int>(current.Rows), Operators.Fst<int, int>(nextColumns), current.LayoutType)
					;
					Tuple<double, double> secondSize = secondBlock.PageSize(book, bite, pull, minSize.Item1, minSize.Item2);
					if( isFit.Invoke(new Tuple<Tuple<double, double>, Tuple<double, double, double, double>>(firstSize, area)) && isFit.Invoke(
			new Tuple<Tuple<double, double>, Tuple<double, double, double, double>>(secondSize, area)) )
						{
						current = new LayoutResoultComplex(current.Rows, nextColumns, current.LayoutType);
						continue;
						}
					// The first move that fails ends the search, so later and larger moves are
					// never tried.
					searching = false;
					}
				}
			else
				{
				// The vertical case mirrors the horizontal one by moving rows instead of columns.
				if( current.GetOrgLayoutType.Equals(Belvotra.PackMage.FSharp.LayoutType.Ver, LanguagePrimitives.GenericEqualityComparer) )
					{
					while( Operators.Snd<int, int>(current.Rows) > 1 && searching )
						{
						Tuple<int, int> nextRows = new Tuple<int, int>(((Operators.Fst<int, int>(current.Rows)) + 1), ((Operators.Snd<int, int>(current.Rows)) - 1))
						;
						LayoutResoult firstBlock = new LayoutResoult(Operators.Fst<int, int>(nextRows), Operators.Fst<int, int>(current.Columns), current.LayoutType)
						;
						Tuple<double, double> firstSize = firstBlock.PageSize(book, bite, pull, minSize.Item1, minSize.Item2);
						LayoutResoult secondBlock = new LayoutResoult(Operators.Snd<int, int>(nextRows), Operators.Fst<int, int>(current.Columns), current.LayoutType)
						;
						Tuple<double, double> secondSize = secondBlock.PageSize(book, bite, pull, minSize.Item1, minSize.Item2);
						if( isFit.Invoke(new Tuple<Tuple<double, double>, Tuple<double, double, double, double>>(firstSize, area)) && isFit.Invoke(
					new Tuple<Tuple<double, double>, Tuple<double, double, double, double>>(secondSize, area)) )
							{
							current = new LayoutResoultComplex(nextRows, current.Columns, current.LayoutType);
							continue;
							}
						searching = false;
						}
					}
				}
			// A HorOrVer split is returned unchanged.
			return current;
			}

	public bool IsEmpty
			{
			get
				{
				// True only when all four parts are zero.
				return rows.Item1 == 0 && rows.Item2 == 0 && columns.Item1 == 0 && columns.Item2 == 0;
				}
			}

	public LayoutType GetOrgLayoutType
			{
			get
				{
				// Rows are tested first, so a result whose rows and columns both have a zero
				// second part counts as Hor. This derived type can differ from the stored layout
				// field.
				if( rows.Item2 == 0 )
					{
					return Belvotra.PackMage.FSharp.LayoutType.Hor;
					}
				if( columns.Item2 == 0 )
					{
					return Belvotra.PackMage.FSharp.LayoutType.Ver;
					}
				return Belvotra.PackMage.FSharp.LayoutType.HorOrVer;
				}
			}

	/// <summary>
	/// Rows (2,1) with columns (3,0) give 3 * 3 = 9.
	/// </summary>
	public int Count()
			{
			return (this.RowsCount * this.ColumnsCount);
			}

	public Tuple<BoardInfo,BoardInfo> Boards
			{
			get
				{
				// The first board is always the two first parts. Hor takes the second column part
				// for the second board, while Ver and HorOrVer take the second row part.
				BoardInfo first = new BoardInfo(Operators.Fst<int, int>(this.Rows), Operators.Fst<int, int>(this.Columns), false);
				BoardInfo second;
				if( this.GetOrgLayoutType.Equals(Belvotra.PackMage.FSharp.LayoutType.Hor, LanguagePrimitives.GenericEqualityComparer) )
					{
					second = new BoardInfo(Operators.Fst<int, int>(this.Rows), Operators.Snd<int, int>(this.Columns), false);
					}
				else
					{
					second = new BoardInfo(Operators.Snd<int, int>(this.Rows), Operators.Fst<int, int>(this.Columns), false);
					}
				return new Tuple<BoardInfo, BoardInfo>(first, second);
				}
			}

	public Tuple<int,int> Split(int p)
			{
			Tuple<BoardInfo, BoardInfo> boards = this.Boards;
			BoardInfo second = boards.Item2;
			BoardInfo first = boards.Item1;
			// Splits p in proportion to the two boards' counts, but only when both shares come out
			// whole. Otherwise it returns (0,0). With counts 6 and 3, p = 6 gives (4,2) and p = 5
			// gives (0,0). Counts that sum to zero throw DivideByZeroException.
			if( p * first.Count() % (first.Count() + second.Count()) == 0 && p * second.Count() % (first.Count() + second.Count()) == 0 )
				{
				return new Tuple<int, int>(p * first.Count() / (first.Count() + second.Count()), p * second.Count() / (first.Count() + 
			second.Count()));
				}
			else
				{
				return new Tuple<int, int>(0, 0);
				}
			}

	public override string ToString()
			{
			// Produces text such as "(2+1)X(3+0) Hor", using the stored layout rather than
			// GetOrgLayoutType.
			string prefix = "(" + Operators.Fst<int, int>(this.Rows).ToString() + "+" + Operators.Snd<int, int>(this.Rows).ToString() + ")" + "X" + "(" + 
					Operators.Fst<int, int>(this.Columns).ToString() + "+" + Operators.Snd<int, int>(this.Columns).ToString() + ")" + " ";
			switch( this.LayoutType.Tag )
				{
				case Belvotra.PackMage.FSharp.LayoutType.Tags.Ver:
					{
					return (prefix) + (
				"Ver");
					}
				case Belvotra.PackMage.FSharp.LayoutType.Tags.HorOrVer:
					{
					return (prefix) + (
				"HorOrVer");
					}
				default:
					{
					return (prefix) + (
				"Hor");
					}
				}
			}

	public bool Equals(LayoutResoultComplex obj)
			{
			// Compares the tuples with F# generic equality, which matches them item by item.
			if( LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<int, int>>(rows, obj.rows) )
				{
				if( LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<int, int>>(columns, obj.columns) )
					{
					return layout.Equals(obj.layout);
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

	public override bool Equals(object obj)
			{
			// Null and other types fail the type test and give false.
			if( LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<LayoutResoultComplex>(obj) )
				{
				LayoutResoultComplex other = (LayoutResoultComplex) obj;
				return this.Equals(other);
				}
			else
				{
				return false;
				}
			}
#endregion

}
}
