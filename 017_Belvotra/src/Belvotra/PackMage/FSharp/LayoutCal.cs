/*
 * Works out how many copies of a book's page size fit into an area, in horizontal and vertical
 * orientation, and checks whether a size lies between two bounds regardless of which way round it
 * is. It also turns a piece count into a list of full-board and remainder-board entries for a
 * given layout result. F# ref cells and lists carry results to and from the LayoutSearch function
 * objects, so the code can be used alongside F# code. Two static fields hold state shared by every
 * caller in the process.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Layout;

namespace Belvotra.PackMage.FSharp
{
    /// <summary>
    /// Every member is static; no instance state is ever created or used.
    /// </summary>
    [Serializable]
    public class LayoutCal
    {
        /// <summary>
        /// Process-wide value that SetUseRatio overwrites with whatever it is given, without
        /// checking its range.
        /// </summary>
        internal static double UseRatio;

        /// <summary>
        /// Set to 1 once LayoutSearch has put its settings in place.
        /// </summary>
        internal static int InitFlag;

        public static void SetUseRatio(double u) 
        {
            UseRatio = u;
        }

        /// <summary>
        /// Splits i into a larger and a smaller half whose sum is i when i is non-negative; 7 gives
        /// (4, 3) and 6 gives (3, 3).
        /// </summary>
        public static Tuple<int, int> SplitHalves(int i)
        {
            return new Tuple<int, int>((i + 1) / 2, i / 2);
        }

        /// <summary>
        /// True when p fills whole boards exactly, or when the leftover after the full boards
        /// divides a board evenly. For a 2 by 3 board (6 cells), p = 8 leaves 2 and gives true, but
        /// p = 10 leaves 4 and gives false; p of zero or less is always false.
        /// </summary>
        public static bool CanComplex(int p, int rows, int columns)
        {
            if (p <= 0)
            {
                return false;
            }
            // A zero rows or columns makes this modulo throw DivideByZeroException instead of
            // returning false.
            int x = p % (rows * columns);
            return x == 0 || (rows * columns) % x == 0;
        }

        /// <summary>
        /// Doubling p must still fit on one board and pass CanComplex. For 6 cells, p = 3 gives 6,
        /// which is true, and p = 2 gives 4, which is false.
        /// </summary>
        public static bool CanReversal(int p, int rows, int columns)
        {
            if (2 * p <= rows * columns)
            {
                return CanComplex(2 * p, rows, columns);
            }
            return false;
        }

        /// <summary>
        /// Returns an empty list when CanComplex rejects p; otherwise it holds up to two entries,
        /// one for the full boards and one for the remainder.
        /// </summary>
        public static FSharpRef<FSharpList<ComplexBoardInfo>> GetBoardInfo(int p, LayoutResoultComplex res)
        {
            // The full-board count divides by res.Count(), while the remainder below uses
            // RowsCount times ColumnsCount.
            int n = p/res.Count();
            FSharpRef<FSharpList<ComplexBoardInfo>> contentRef = Operators.Ref(FSharpList<ComplexBoardInfo>.Empty);
            if (CanComplex(p, res.RowsCount, res.ColumnsCount))
            {
                Tuple<BoardInfo, BoardInfo> completebis = res.Boards;
                if (n >= 1)
                {
                    ComplexBoardInfo complexBoardInfo = new ComplexBoardInfo(completebis.Item1, completebis.Item2,
                        res.Count(), n, 1);
                    // Cons prepends, so when both entries exist the remainder entry ends up first
                    // in the list.
                    Operators.op_ColonEquals(contentRef, FSharpList<ComplexBoardInfo>.Cons(complexBoardInfo, Operators.op_Dereference(contentRef)));
                }
                int m = p % (res.RowsCount * res.ColumnsCount);
                if (m != 0)
                {
                    // The remainder is split into two parts, and the first and second boards are
                    // each tested with their own part.
                    Tuple<int, int> tnm = res.Split(m);
                    int n2 = tnm.Item2;
                    int n1 = tnm.Item1;
                    FSharpFunc<int, bool> canReversal1 = new LayoutSearch.FirstBoardReversalCheck(completebis);
                    FSharpFunc<int, bool> canReversal2 = new LayoutSearch.SecondBoardReversalCheck(completebis);

                    Tuple<bool, bool> reversal;
                    // All four checks run before matching, and the case order sets priority.
                    // Reversing both boards wins, when either m or the split parts pass on both
                    // boards. Then the first board alone, then the second board alone, else
                    // neither.
                    switch (new Tuple<bool, bool, bool, bool>(canReversal1.Invoke(m), canReversal1.Invoke(n1), canReversal2.Invoke(m), canReversal2.Invoke(n2)))
                    {
                        case var reversal1 when reversal1.Item1 && reversal1.Item3:

                        case var reversal2 when reversal2.Item2 && reversal2.Item4:
                            reversal = new Tuple<bool, bool>(true, true);
                            break;

                        case var reversal3 when reversal3.Item1:

                        case var reversal4 when reversal4.Item2:
                            reversal = new Tuple<bool, bool>(true, false);
                            break;

                        case var reversal5 when reversal5.Item3:

                        case var reversal6 when reversal6.Item4:
                            reversal = new Tuple<bool, bool>(false, true);
                            break;

                        default:
                            reversal = new Tuple<bool, bool>(false, false);
                            break;
                    }

                    // Item1 of the chosen pair goes to the first board and Item2 to the second,
                    // through the Colone flags.
                    bool bw = reversal.Item2;
                    bool bh = reversal.Item1;
                    // The remainder entry is built from copies of both boards, not the originals.
                    // Its last argument is an integer division of res.Count() by m, so it rounds
                    // down.
                    ComplexBoardInfo complexBoardInfo = new ComplexBoardInfo(completebis.Item1.Colone(bh),
                        completebis.Item2.Colone(bw), m, 1, res.Count()/m);
                    Operators.op_ColonEquals(contentRef, FSharpList<ComplexBoardInfo>.Cons(complexBoardInfo, Operators.op_Dereference(contentRef)));   
                }
            }
            return contentRef;
        }

        /// <summary>
        /// Items 1 and 2 of toSize are the upper bounds and Items 3 and 4 the lower bounds, each
        /// pair sorted largest first. For toSize (100, 70, 40, 50) and currSize (60, 80), 80 lies
        /// in [50, 100] and 60 in [40, 70], so the result is true.
        /// </summary>
        public static bool IsFitSize(Tuple<double, double> currSize, Tuple<double, double, double, double> toSize)
        {
            Tuple<double, double, double, double> wsize = toSize;
            double wh2 = wsize.Item3;
            double wh1 = wsize.Item4;
            double wt2 = wsize.Item1;
            double wt1 = wsize.Item2;
            Tuple<double, double> wsort;
            if (wt2 >= wt1)
            {
                wsort = new Tuple<double, double>(wt2, wt1);
            }
            else
            {
                wsort = new Tuple<double, double>(wt1, wt2);
            }
            Tuple<double, double> nsort;
            if (wh2 >= wh1)
            {
                nsort = new Tuple<double, double>(wh2, wh1);
            }
            else
            {
                nsort = new Tuple<double, double>(wh1, wh2);
            }

            // The larger side of currSize is always compared with the larger bounds, so swapping
            // width and height gives the same answer.
            if (currSize.Item1 >= currSize.Item2)
            {
                return currSize.Item1 <= wsort.Item1 && currSize.Item1 >= nsort.Item1 &&
                       currSize.Item2 <= wsort.Item2 && currSize.Item2 >= nsort.Item2;
            }

            return currSize.Item2 <= wsort.Item1 && currSize.Item2 >= nsort.Item1 && 
                   currSize.Item1 <= wsort.Item2 && currSize.Item1 >= nsort.Item2;
        }

        /// <summary>
        /// Collects every layout that LayoutSearch.CollectLayouts adds to the shared ref cell. It
        /// makes a horizontal pass with the book as given, then a vertical pass with a rebuilt
        /// book.
        /// </summary>
        public static FSharpList<LayoutResoult> BookCal(Book book, Tuple<double, double, double, double> area)
        {
            if (!book.CheckSize)
            {
                string s = "The book size is too small.";
                // FailWith throws, so an undersized book never reaches the search.
                Operators.FailWith<Unit>(s);
            }
            FSharpRef<FSharpList<LayoutResoult>> resultsRef = Operators.Ref(FSharpList<LayoutResoult>.Empty);
            FSharpFunc<Tuple<double, double, double, double, Book, LayoutType>, Unit> asd = new LayoutSearch.CollectLayouts(resultsRef);
            Tuple<double, double, double, double> tuple = area;
            double wh = tuple.Item3;
            double wt = tuple.Item4;
            double nh = tuple.Item1;
            double nt = tuple.Item2;
            Tuple<double, double, double, double, Book, LayoutType> tnbt = new Tuple<double, double, double, double, Book, LayoutType>(nh, nt, wh, wt, book, LayoutType.Hor);
            asd.Invoke(tnbt);
            // The rebuilt book keeps Height, Width and Blood but fixes the other constructor
            // arguments to 0, ThreeCut and false.
            Tuple<double, double, double, double, Book, LayoutType> tnbt2 = new Tuple<double, double, double, double, Book, LayoutType>(nh, nt, wh, wt, new Book(book.Height, book.Width, book.Blood, 0, CutType.ThreeCut, false), LayoutType.Ver);
            asd.Invoke(tnbt2);
            return Operators.op_Dereference(resultsRef);

        }

        /// <summary>
        /// Builds one horizontal and one vertical grid and returns the one with the larger Count().
        /// </summary>
        public static LayoutResoult BookCal(Book book, Tuple<double, double> area)
        {
            if (!book.CheckSize)
            {
                string s = "The book size is too small.";
                Operators.FailWith<Unit>(s);
            }
            LayoutResoult layoutResoultH;
            Tuple<double, double> tuple1 = area;
            double newHeight = tuple1.Item1;
            double newWeight = tuple1.Item2;
            Tuple<double, double> rcEachHBook = new Tuple<double, double>(newHeight/ book.Width_ , newWeight / book.Height_ );
            Tuple<double, double> tc = rcEachHBook;
            double countY1 = tc.Item1;
            double countX1 = tc.Item2;
            // Casting to int truncates. With area (100, 60), Width_ 20 and Height_ 30, the
            // horizontal grid is (2, 5) and the vertical one is (3, 3), since 100/30 becomes 3.
            layoutResoultH = new LayoutResoult((int)countX1, (int)countY1, LayoutType.Hor);
            LayoutResoult layoutResoultV;
            Tuple<double, double> tuple3 = area;
            double newHeight1 = tuple3.Item1;
            double newWeight2 = tuple3.Item2;
            Tuple<double, double> rcEachVBook = new Tuple<double, double>(newHeight1 / book.Height_, newWeight2 / book.Width_);
            Tuple<double, double> tc2 = rcEachVBook;
            double countY = tc2.Item1;
            double countX = tc2.Item2;
            layoutResoultV = new LayoutResoult((int)countX, (int)countY, LayoutType.Ver);

            // Ties go to the horizontal layout.
            if (layoutResoultH.Count() >= layoutResoultV.Count())
            {
                return layoutResoultH;
            }
            return layoutResoultV;
        }

        /// <summary>
        /// Forces the orientation. Each branch computes the same grid as the matching candidate in
        /// the two-tuple overload.
        /// </summary>
        public static LayoutResoult BookCal(Book book, Tuple<double, double> area, LayoutType layoutType)
        {
            if (!book.CheckSize)
            {
                string s = "The book size is too small.";
                Operators.FailWith<Unit>(s);
            }

            // Placeholder that every branch replaces before the return.
            LayoutResoult layoutResoult = new LayoutResoult(0, 0);
            if (layoutType.Equals(LayoutType.Hor))
            {
                LayoutResoult layoutResoultH;
                Tuple<double, double> tuple1 = area;
                double newWeight = tuple1.Item1;
                double newHeight = tuple1.Item2;
                Tuple<double, double> rcEachHBook = new Tuple<double, double>(newWeight /book.Width_ , newHeight/ book.Height_);
                Tuple<double, double> tc = rcEachHBook;
                double countX1 = tc.Item1;
                double countY1 = tc.Item2;
                layoutResoultH = new LayoutResoult((int)countY1, (int)countX1, LayoutType.Hor);
                layoutResoult = layoutResoultH;
            }
            else if (layoutType.Equals(LayoutType.Ver))
            {
                LayoutResoult layoutResoultV;
                Tuple<double, double> tuple2 = area;
                double newWeight = tuple2.Item1;
                double newHeight = tuple2.Item2;
                Tuple<double, double> rcEachVBook = new Tuple<double, double>(newWeight / book.Height_, newHeight / book.Width_);
                Tuple<double, double> tc = rcEachVBook;
                double countX = tc.Item1;
                double countY = tc.Item2;
                layoutResoultV = new LayoutResoult((int)countY, (int)countX, LayoutType.Ver);
                layoutResoult = layoutResoultV;
            }
            else
            {
                // Any other layout type falls back to choosing the better of the two orientations.
                layoutResoult = BookCal(book, area);
            }

            return layoutResoult;
        }
    }
}
